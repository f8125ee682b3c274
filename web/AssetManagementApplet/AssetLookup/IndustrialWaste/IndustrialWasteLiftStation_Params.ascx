<%@ Control Language="c#" Inherits="Welririx.AssetManagement.IndustrialWasteLiftStation_Params" %>
<wx:EditBox id="SearchEdit_LiftStationID" Moniker="IndustrialWasteLiftStation.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="IndustrialWasteLiftStation.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_LiftStationType" Moniker="IndustrialWasteLiftStation.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="IndustrialWasteLiftStation.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="IndustrialWasteLiftStation.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="IndustrialWasteLiftStation.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="IndustrialWasteLiftStation.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="IndustrialWasteLiftStation.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="IndustrialWasteLiftStation.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
