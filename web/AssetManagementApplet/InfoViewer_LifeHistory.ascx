<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.UserControl" %>
<wx:GroupArea id="LH_GroupArea" runat="server" />
