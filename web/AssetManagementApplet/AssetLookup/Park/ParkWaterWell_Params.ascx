<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ParkWaterWell_Params" %>
<wx:EditBox id="SearchEdit_WellID" Moniker="ParkWaterWell.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ParkWaterWell.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_WellType" Moniker="ParkWaterWell.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ParkWaterWell.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ParkWaterWell.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ParkWaterWell.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ParkWaterWell.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="ParkWaterWell.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="ParkWaterWell.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
