<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Label id="lblMap" runat="server" />
<wx:Grid id="gDrawn" KeyField="Key" runat="server">
  <wx:GridColumn id="ID" runat="server" />
</wx:Grid>
