<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AfterGenerateGroupProjects" %>
<wx:NavigationBar id="NavigationBar1" runat="server" />
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:Label id="Label1" runat="server" />
<wx:Grid id="Grid1" KeyField="gcWOnum" runat="server">
  <wx:GridColumn id="gcWOnum" runat="server" />
  <wx:GridColumn id="gcAssetID" runat="server" />
  <wx:GridColumn id="woDate" runat="server" />
  <wx:GridColumn id="woActivity" runat="server" />
</wx:Grid>
<wx:Button id="button1" Command="OnClickOK" runat="server" />
