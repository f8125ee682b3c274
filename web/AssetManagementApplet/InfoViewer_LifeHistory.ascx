<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.UserControl" %>
<wx:GroupBox id="LH_GroupArea" runat="server" />
