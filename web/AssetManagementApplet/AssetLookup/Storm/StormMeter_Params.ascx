<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StormMeter_Params" %>
<wx:EditBox id="SearchEdit_MeterID" Moniker="StormMeter.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StormMeter.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MeterType" Moniker="StormMeter.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StormMeter.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StormMeter.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StormMeter.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StormMeter.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="StormMeter.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StormMeter.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
