<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdDetailPages" Bind="DetailLinks" KeyField="TypeDetailKey" runat="server">
  <wx:GridColumn id="gcTitle" Bind="ServiceInspDetailKey.Title" runat="server" />
  <wx:GridColumn id="gcClassName" Bind="ServiceInspDetailKey.ClassName" runat="server" />
  <wx:GridColumn id="gcDisplayOrder" Bind="ServiceInspDetailKey.DisplayOrder" runat="server" />
</wx:Grid>
<wx:Button id="btnAddDetailPage" Command="AddDetailPage" runat="server" />
