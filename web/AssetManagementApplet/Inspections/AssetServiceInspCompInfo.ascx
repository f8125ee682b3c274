<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="InspCompTypeGrid" Bind="InspType.ComponentTypes" KeyField="InspectionTypeComponentTypeKey" runat="server">
  <wx:GridColumn id="gridConType" Bind="ComponentType.Code" runat="server" />
  <wx:GridColumn id="gridConDesc" Bind="ComponentType.Description" runat="server" />
</wx:Grid>
