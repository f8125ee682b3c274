<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebAssetID" Bind="Asset.ID" Required="true" runat="server" />
<wx:EditBox id="ebAssetDesc" Bind="Asset.UnitDesc" runat="server" />
<wx:EditBox id="ebExpireDate" Bind="Asset.ExpireDate" Format="Date" runat="server" />
<wx:NavigationBar id="NavigationBar1" runat="server">
  <wx:Button id="bEdit" Command="InfoEditButtonClicked" PredefinedType="EditDetails" runat="server" />
</wx:NavigationBar>
<wx:Button id="bSave" Command="DefaultUpdateRule" runat="server" />
<wx:Button id="bExpire" Command="OnAssetExpire" runat="server" />
<wx:Button id="bActivate" Command="OnAssetActivate" runat="server" />
<wx:TabPane id="TPViewer" runat="server" />
