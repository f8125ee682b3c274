<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterMeter_Params" %>
<wx:EditBox id="SearchEdit_MeterID" Moniker="WaterMeter.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="WaterMeter.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MeterType" Moniker="WaterMeter.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="WaterMeter.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="WaterMeter.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="WaterMeter.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="WaterMeter.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="WaterMeter.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="WaterMeter.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
