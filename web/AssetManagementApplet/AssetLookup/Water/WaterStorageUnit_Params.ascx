<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterStorageUnit_Params" %>
<wx:EditBox id="SearchEdit_StorageUnitID" Moniker="WaterStorageUnit.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="WaterStorageUnit.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_StorageUnitType" Moniker="WaterStorageUnit.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="WaterStorageUnit.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="WaterStorageUnit.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="WaterStorageUnit.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="WaterStorageUnit.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="WaterStorageUnit.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="WaterStorageUnit.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
