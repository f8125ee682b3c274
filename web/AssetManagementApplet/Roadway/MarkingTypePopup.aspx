<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebCode" Moniker="MarkingType.Code" runat="server" />
<wx:Grid id="sGrid" KeyField="MarkingKey" runat="server">
  <wx:GridColumn id="Code" Moniker="MarkingType.Code" runat="server" />
  <wx:GridColumn id="Description" Moniker="MarkingType.Description" runat="server" />
  <wx:GridColumn id="MarkingKey" Moniker="MarkingType.MarkingKey" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
