<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="sGrid" KeyColumn="SampleUnitNumber" runat="server">
  <wx:GridColumn id="SampleUnitNumber" runat="server" />
  <wx:GridColumn id="SampleDescription" runat="server" />
</wx:Grid>
<wx:Button id="btnSelect" Command="SelectRecord" runat="server" />
