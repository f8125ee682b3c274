<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterWell_Params" %>
<wx:EditBox id="SearchEdit_WellID" Moniker="WaterWell.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="WaterWell.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_WellType" Moniker="WaterWell.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="WaterWell.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="WaterWell.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="WaterWell.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="WaterWell.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="WaterWell.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="WaterWell.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
