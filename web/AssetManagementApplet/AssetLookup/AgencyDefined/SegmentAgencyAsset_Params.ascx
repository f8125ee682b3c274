<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="SearchEdit_ID" Moniker="SegmentAgencyAsset.Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_Description" Moniker="SegmentAgencyAsset.Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_UnitType" Moniker="SegmentAgencyAsset.Asset.UnitType" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
