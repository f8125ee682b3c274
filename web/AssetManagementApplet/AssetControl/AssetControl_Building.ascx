<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="SearchEdit_ebID" Bind="Asset.ID" HasPopupButton="true" ZoomRule="OnAssetInfoViewer" runat="server" />
<wx:EditBox id="SearchEdit_ebFloor" PopupRule="Rule_PopupFloor" runat="server" />
<wx:EditBox id="SearchEdit_ebRoom" PopupRule="Rule_PopupRoom" runat="server" />
