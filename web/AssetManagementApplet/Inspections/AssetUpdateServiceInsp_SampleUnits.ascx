<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdSampleUnit" KeyColumn="gcKey" OnRowAddRuleId="OnAddSampleUnit" OnRowChangeRuleId="OnUpdateSampleUnit" OnRowDeleteRuleId="OnDeleteSampleUnit" runat="server">
  <wx:GridColumn id="gcKey" runat="server" />
  <wx:GridColumn id="gcCode" runat="server" />
  <wx:GridColumn id="gcDescription" runat="server" />
  <wx:GridColumn id="gcLength" DataType="Numeric" runat="server" />
  <wx:GridColumn id="gcWidth" DataType="Numeric" runat="server" />
  <wx:GridColumn id="gcUnits" runat="server" />
  <wx:GridColumn id="gcArea" DataType="Numeric" runat="server" />
</wx:Grid>
