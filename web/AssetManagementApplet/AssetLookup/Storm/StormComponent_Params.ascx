<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StormComponent_Params" %>
<wx:EditBox id="SearchEdit_MeterID" Moniker="StormComponent.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StormComponent.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MeterType" Moniker="StormComponent.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StormComponent.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StormComponent.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StormComponent.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StormComponent.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="StormComponent.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StormComponent.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
