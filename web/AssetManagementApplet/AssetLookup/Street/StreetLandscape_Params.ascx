<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StreetLandscape_Params" %>
<wx:EditBox id="SearchEdit_AppID" Moniker="StreetLandscape.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StreetLandscape.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_AppType" Moniker="StreetLandscape.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StreetLandscape.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StreetLandscape.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StreetLandscape.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StreetLandscape.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StreetLandscape.Asset.Location" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
