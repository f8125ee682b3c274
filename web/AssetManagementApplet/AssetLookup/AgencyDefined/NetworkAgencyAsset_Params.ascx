<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="SearchEdit_ID" Moniker="NetworkAgencyAsset.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="NetworkAgencyAsset.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="NetworkAgencyAsset.Asset.UnitType" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
