<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebCode" Moniker="ElementType.Code" runat="server" />
<wx:Grid id="sGrid" KeyField="ElementKey" runat="server">
  <wx:GridColumn id="Code" Moniker="ElementType.Code" runat="server" />
  <wx:GridColumn id="Description" Moniker="ElementType.Description" runat="server" />
  <wx:GridColumn id="ElementKey" Moniker="ElementType.ElementKey" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
