<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebCode" Moniker="WaterMeterReaderCode.Code" runat="server" />
<wx:Grid id="sGrid" KeyColumn="Code" runat="server">
  <wx:GridColumn id="Code" Moniker="WaterMeterReaderCode.Code" runat="server" />
  <wx:GridColumn id="Description" Moniker="WaterMeterReaderCode.Description" runat="server" />
</wx:Grid>
<wx:Button id="btnPerformSearch" Command="PerformSearch" runat="server" />
