<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="sGrid" KeyColumn="gcValue" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
