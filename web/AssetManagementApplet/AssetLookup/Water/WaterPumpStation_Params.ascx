<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterPumpStation_Params" %>
<wx:EditBox id="SearchEdit_PumpStationID" Moniker="WaterPumpStation.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="WaterPumpStation.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_PumpStationType" Moniker="WaterPumpStation.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="WaterPumpStation.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="WaterPumpStation.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="WaterPumpStation.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="WaterPumpStation.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="WaterPumpStation.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="WaterPumpStation.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
