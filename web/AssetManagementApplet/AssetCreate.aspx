<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebID" Bind="Asset.ID" Required="true" runat="server" />
<wx:EditBox id="ebUnitDesc" Bind="Asset.UnitDesc" runat="server" />
<wx:Button id="bNext" Command="OnNextFromCreateAsset" runat="server" />
