<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:DropDownBox id="SearchCombo_ddbAssetType" DefaultValue="" runat="server">
  <wx:DropDownItem Text="(All assets)" Value="" />
</wx:DropDownBox>
<wx:UserControlContainer id="_ctl0_uccSearchParams" runat="server" />
<wx:UserControlContainer id="_ctl0_uccSearchGrid" runat="server" />
<wx:Button id="btnPerformSearch" Command="PerformSearch" runat="server" />
<wx:Button id="btnSelectRecord" Command="SelectRecord" runat="server" />
<wx:Button id="btnOnAssetTypeSelect" Command="OnAssetTypeSelect" runat="server" />
<wx:Button id="btnOnAssetActivate" Command="OnAssetActivate" runat="server" />
<wx:Button id="btnOnAssetExpire" Command="OnAssetExpire" runat="server" />
