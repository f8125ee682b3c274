<%@ Control Language="c#" Inherits="Welririx.AssetManagement.PlantEquipment_Params" %>
<wx:EditBox id="SearchEdit_UnitID" Moniker="PlantEquipment.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="PlantEquipment.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MiscType" Moniker="PlantEquipment.Asset.UnitType" runat="server" />
<wx:AssetControl id="ACSubunitOf" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="PlantEquipment.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="PlantEquipment.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="PlantEquipment.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="PlantEquipment.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="PlantEquipment.Asset.ServiceStatus" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
