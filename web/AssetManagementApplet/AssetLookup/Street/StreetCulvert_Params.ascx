<%@ Control Language="c#" Inherits="Welririx.AssetManagement.StreetCulvert_Params" %>
<wx:EditBox id="SearchEdit_StreetID" Moniker="StreetCulvert.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="StreetCulvert.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="StreetCulvert.Asset.UnitType" runat="server" />
<wx:EditBox id="SearchEdit_Area" Moniker="StreetCulvert.Asset.Area" runat="server" />
<wx:EditBox id="SearchEdit_SubArea" Moniker="StreetCulvert.Asset.SubArea" runat="server" />
<wx:EditBox id="SearchEdit_Ownership" Moniker="StreetCulvert.Asset.Ownership" runat="server" />
<wx:EditBox id="SearchEdit_District" Moniker="StreetCulvert.Asset.District" runat="server" />
<wx:EditBox id="SearchEdit_Location" Moniker="StreetCulvert.Asset.Location" runat="server" />
<wx:EditBox id="SearchEdit_MapNo" Moniker="StreetCulvert.Asset.MapNumber" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
