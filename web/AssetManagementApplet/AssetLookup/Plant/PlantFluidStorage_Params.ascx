<%@ Control Language="c#" Inherits="Welririx.AssetManagement.PlantFluidStorage_Params" %>
<wx:EditBox id="SearchEdit_UnitID" Moniker="PlantFluidStorage.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="PlantFluidStorage.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_StorageType" Moniker="PlantFluidStorage.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="PlantFluidStorage.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="PlantFluidStorage.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="PlantFluidStorage.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="PlantFluidStorage.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="PlantFluidStorage.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="PlantFluidStorage.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
