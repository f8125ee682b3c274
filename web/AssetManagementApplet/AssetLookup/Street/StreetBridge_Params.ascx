<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StreetBridge_Params" %>
<wx:EditBox id="SearchEdit_BridgeID" Moniker="StreetBridge.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StreetBridge.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="StreetBridge.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StreetBridge.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StreetBridge.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_ServiceType" Moniker="StreetBridge.ServiceType" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StreetBridge.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StreetBridge.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StreetBridge.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_FunctionalClassOver" Moniker="StreetBridge.FunctionalClassOver" runat="server" />
<wx:EditBox id="SearchEdit_FunctionalClassUnder" Moniker="StreetBridge.FunctionalClassUnder" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
