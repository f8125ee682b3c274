<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="grdInspTypes" Bind="InspTypes" KeyField="InspectionTypeKey" OnRowDeleteRuleId="DeleteInspectionType" runat="server">
  <wx:GridColumn id="gcInspType" Bind="InspectionType" runat="server" />
  <wx:GridColumn id="gcDescription" Bind="Description" runat="server" />
</wx:Grid>
<wx:Button id="btnOnAddInspectionType" Command="OnAddInspectionType" runat="server" />
<wx:Button id="btnOnUpdateInspectionType" Command="OnUpdateInspectionType" runat="server" />
