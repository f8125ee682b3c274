<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebProjectCode" Moniker="LOSProject.ProjectCode" runat="server" />
<wx:Grid id="gdSearch" KeyField="ProjectKey" OnRowDeleteRuleId="DeleteProject" runat="server">
  <wx:GridColumn id="ProjectKey" Bind="LOSProject.ProjectKey" Moniker="LOSProject.ProjectKey" runat="server" />
  <wx:GridColumn id="ProjectCode" Bind="LOSProject.ProjectCode" Moniker="LOSProject.ProjectCode" ZoomRule="OpenLOSProject" ZoomColumn="ProjectKey" runat="server" />
  <wx:GridColumn id="CalculationDate" Bind="LOSProject.CalculationDate" Moniker="LOSProject.CalculationDate" runat="server" />
</wx:Grid>
<wx:Button id="btnPerformSearch" Command="PerformSearch" runat="server" />
<wx:Button id="btnDeleteProject" Command="DeleteProject" runat="server" />
<wx:Button id="btnOpenLOSProject" Command="OpenLOSProject" runat="server" />
<wx:Button id="btnUpdateProject" Command="UpdateProject" runat="server" />
