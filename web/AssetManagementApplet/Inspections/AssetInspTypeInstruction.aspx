<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:HTMLComments id="htmlStdOpProc" runat="server" />
