<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebGroupProject" Moniker="GroupProject.GroupProjectKey" runat="server" />
<wx:Grid id="sGrid" KeyField="GroupProjectKey" runat="server">
  <wx:GridColumn id="GroupProjectKey" Moniker="GroupProject.GroupProjectKey" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
