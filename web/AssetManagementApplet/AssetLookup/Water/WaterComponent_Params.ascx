<%@ Control Language="c#" Inherits="Welririx.AssetManagement.WaterComponent_Params" %>
<wx:EditBox id="SearchEdit_MeterID" Moniker="WaterComponent.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="WaterComponent.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_MeterType" Moniker="WaterComponent.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="WaterComponent.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="WaterComponent.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="WaterComponent.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="WaterComponent.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_ServiceStatus" Moniker="WaterComponent.Asset.ServiceStatus" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="WaterComponent.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
