<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StormPump_Params" %>
<wx:EditBox id="SearchEdit_PumpID" Moniker="StormPump.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StormPump.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_PumpType" Moniker="StormPump.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StormPump.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StormPump.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StormPump.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StormPump.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="StormPump.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StormPump.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
