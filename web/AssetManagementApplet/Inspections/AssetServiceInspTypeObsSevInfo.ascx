<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="grdSeverities" Bind="ObsSeverity" KeyField="ObservationSeverityKey" OnRowAddRuleId="AddInspTypeObsDegree" OnRowChangeRuleId="EditInspTypeObsDegree" runat="server">
  <wx:GridColumn id="obsDegreeKey" Bind="ObservationSeverityKey" runat="server" />
  <wx:GridColumn id="obsDegree" Bind="ObservationSeverity" runat="server" />
  <wx:GridColumn id="degreeDesc" Bind="ObservationSeverityDescription" runat="server" />
  <wx:GridColumn id="gcWeighting" Bind="WeightingFactor" runat="server" />
</wx:Grid>
