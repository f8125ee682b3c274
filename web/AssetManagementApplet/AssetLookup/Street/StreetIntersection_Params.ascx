<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StreetIntersection_Params" %>
<wx:EditBox id="SearchEdit_IntersectionID" Moniker="StreetIntersection.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StreetIntersection.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="StreetIntersection.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StreetIntersection.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StreetIntersection.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StreetIntersection.Asset.MapNumber" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StreetIntersection.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StreetIntersection.Asset.Location" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
