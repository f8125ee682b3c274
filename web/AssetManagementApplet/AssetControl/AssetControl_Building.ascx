<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="SearchEdit_ebID" Bind="Asset.ID" HasPopupButton="true" runat="server" />
<wx:EditBox id="SearchEdit_ebFloor" runat="server" />
<wx:EditBox id="SearchEdit_ebRoom" runat="server" />
