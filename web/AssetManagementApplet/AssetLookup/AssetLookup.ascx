<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:DropDownBox id="SearchCombo_ddbAssetType" DefaultValue="" runat="server">
  <wx:DropDownItem Text="(All assets)" Value="" />
</wx:DropDownBox>
<wx:UserControlContainer id="_ctl0_uccSearchParams" runat="server" />
<wx:UserControlContainer id="_ctl0_uccSearchGrid" runat="server" />
