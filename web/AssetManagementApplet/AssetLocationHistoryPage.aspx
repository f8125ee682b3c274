<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetLocationHistoryPage" %>
<wx:Grid id="gLocHistory" Bind="AssetLocationHistories" KeyField="LocationKey" runat="server">
  <wx:GridColumn id="Address" Bind="Address.AddressKey" runat="server" />
  <wx:GridColumn id="Position" Bind="Position" runat="server" />
  <wx:GridColumn id="Installed" Bind="InstalledDate" runat="server" />
  <wx:GridColumn id="Removed" Bind="RemovedDate" runat="server" />
</wx:Grid>
<wx:Button id="bLocHistAdd" Command="OnAddLocationHistory" runat="server" />
<wx:Button id="bLocHistUpd" Command="OnUpdateLocationHistory" runat="server" />
