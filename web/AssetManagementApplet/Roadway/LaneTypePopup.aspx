<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebCode" Moniker="LaneType.Code" runat="server" />
<wx:Grid id="sGrid" KeyField="LaneKey" runat="server">
  <wx:GridColumn id="Code" Moniker="LaneType.Code" runat="server" />
  <wx:GridColumn id="Description" Moniker="LaneType.Description" runat="server" />
  <wx:GridColumn id="LaneKey" Moniker="LaneType.LaneKey" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
