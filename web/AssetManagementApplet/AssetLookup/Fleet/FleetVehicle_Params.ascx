<%@ Control Language="c#" Inherits="Welririx.AssetManagement.FleetVehicle_Params" %>
<wx:EditBox id="SearchEdit_UnitID" Moniker="FleetVehicle.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="FleetVehicle.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_EBVehicleType" Moniker="FleetVehicle.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_VehicleIDNo" Moniker="FleetVehicle.VehicleIDNo" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="FleetVehicle.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="FleetVehicle.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="FleetVehicle.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="FleetVehicle.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="FleetVehicle.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_License" Moniker="FleetVehicle.License" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
