<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ParkWaterStorageUnit_Params" %>
<wx:EditBox id="SearchEdit_StorageUnitID" Moniker="ParkWaterStorageUnit.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ParkWaterStorageUnit.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_StorageUnitType" Moniker="ParkWaterStorageUnit.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ParkWaterStorageUnit.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ParkWaterStorageUnit.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ParkWaterStorageUnit.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ParkWaterStorageUnit.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="ParkWaterStorageUnit.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="ParkWaterStorageUnit.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
