<%@ Control Language="c#" Inherits="Welririx.AssetManagement.ParkLandscape_Params" %>
<wx:EditBox id="SearchEdit_AppID" Moniker="ParkLandscape.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="ParkLandscape.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_AppType" Moniker="ParkLandscape.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="ParkLandscape.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="ParkLandscape.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="ParkLandscape.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="ParkLandscape.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="ParkLandscape.Asset.Location" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
