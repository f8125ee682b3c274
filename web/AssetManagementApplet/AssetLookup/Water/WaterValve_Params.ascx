<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterValve_Params" %>
<wx:EditBox id="SearchEdit_ValveID" Moniker="WaterValve.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="WaterValve.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="WaterValve.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="WaterValve.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="WaterValve.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="WaterValve.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="WaterValve.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="WaterValve.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNumber" Moniker="WaterValve.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
