<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ParkFluidStorage_Params" %>
<wx:EditBox id="SearchEdit_UnitID" Moniker="ParkFluidStorage.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ParkFluidStorage.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_StorageType" Moniker="ParkFluidStorage.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ParkFluidStorage.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ParkFluidStorage.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ParkFluidStorage.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ParkFluidStorage.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="ParkFluidStorage.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="ParkFluidStorage.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
