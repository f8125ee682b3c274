<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebCode" Moniker="SewerMeterReaderCode.Code" runat="server" />
<wx:Grid id="sGrid" KeyColumn="Code" runat="server">
  <wx:GridColumn id="Code" Moniker="SewerMeterReaderCode.Code" runat="server" />
  <wx:GridColumn id="Description" Moniker="SewerMeterReaderCode.Description" runat="server" />
</wx:Grid>
<wx:Button id="btnSearch" Command="PerformSearch" runat="server" />
