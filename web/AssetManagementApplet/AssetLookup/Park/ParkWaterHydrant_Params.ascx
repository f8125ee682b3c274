<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ParkWaterHydrant_Params" %>
<wx:EditBox id="SearchEdit_HydrantID" Moniker="ParkWaterHydrant.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ParkWaterHydrant.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_HydrantType" Moniker="ParkWaterHydrant.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ParkWaterHydrant.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ParkWaterHydrant.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ParkWaterHydrant.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ParkWaterHydrant.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="ParkWaterHydrant.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="ParkWaterHydrant.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
