<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="grdIndexes" Bind="InspIndexes" KeyField="TypeIndexKey" runat="server">
  <wx:GridColumn id="gcIndex" Bind="Index.InspectionIndex" runat="server" />
  <wx:GridColumn id="gcIndexDescription" Bind="Index.IndexDescription" runat="server" />
</wx:Grid>
<wx:Button id="bLinkIndex" Command="LinkServIndexToInspType" runat="server" />
