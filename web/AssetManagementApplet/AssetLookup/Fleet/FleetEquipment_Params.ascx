<%@ Control Language="c#" Inherits="Welririx.AssetManagement.FleetEquipment_Params" %>
<wx:EditBox id="SearchEdit_UnitID" Moniker="FleetEquipment.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="FleetEquipment.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_EquipType" Moniker="FleetEquipment.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="FleetEquipment.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="FleetEquipment.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="FleetEquipment.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="FleetEquipment.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="FleetEquipment.Asset.Location" runat="server" />
<wx:AssetControl id="ACSubunitOf" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
