<%@ Page Language="c#" Inherits="Welririx.AssetManagement.EventNames" %>
<wx:Grid id="calcGrid" KeyField="gridHandlerKey" OnRowDeleteRuleId="DeleteCalculation" runat="server">
  <wx:GridColumn id="gridHandlerKey" runat="server" />
  <wx:GridColumn id="gridHandlerName" Command="EditCalculation" runat="server" />
</wx:Grid>
<wx:Button id="selectButton" Command="SelectedCalculation" runat="server" />
<wx:Button id="cancelButton" Command="CancelCalculation" runat="server" />
<wx:Button id="addButton" Command="AddNewCalculation" runat="server" />
