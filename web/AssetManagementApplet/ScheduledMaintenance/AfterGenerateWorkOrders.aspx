<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AfterGenerateWorkOrders" %>
<wx:Grid id="Grid1" KeyColumn="gcWOnum" runat="server">
  <wx:GridColumn id="gcWOnum" runat="server" />
  <wx:GridColumn id="gcAssetID" runat="server" />
  <wx:GridColumn id="woDate" runat="server" />
  <wx:GridColumn id="woActivity" runat="server" />
</wx:Grid>
<wx:Button id="button1" Command="OnClickOK" runat="server" />
