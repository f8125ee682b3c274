<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterPump_Params" %>
<wx:EditBox id="SearchEdit_Description" Moniker="WaterPump.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="WaterPump.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="WaterPump.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="WaterPump.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="WaterPump.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="WaterPump.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="WaterPump.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_PumpID" Moniker="WaterPump.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_PumpType" Moniker="WaterPump.Asset.UnitType" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
