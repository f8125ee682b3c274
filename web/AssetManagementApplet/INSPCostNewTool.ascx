<%@ Control Language="c#" Inherits="Welririx.AssetManagement.InspCostNewTool" %>
<wx:EditBox id="editBoxTool" Bind="ToolInspectionCost.Tool.Code" Format="Text" Required="true" runat="server" />
<wx:EditBox id="editBoxQuantityUsed" Bind="ToolInspectionCost.QuantityUsed" Format="Number" Required="true" runat="server" />
<wx:EditBox id="editBoxComments" Bind="ToolInspectionCost.Comments" Format="Text" runat="server" />
<wx:EditBox id="ebRate" Bind="persist.Rate" Format="Money" runat="server" />
<wx:EditBox id="editboxChargeFrom" Bind="persist.ChargeDateTime" Format="Date" Required="true" runat="server" />
<wx:EditBox id="editboxChargeTo" Bind="persist.ChargeDateTimeEnd" Format="Date" runat="server" />
<wx:Grid id="gridToolUsage" Bind="ToolInspectionCostCollection" KeyField="CostKey" runat="server">
  <wx:GridColumn id="gcTool" Bind="Tool.Code" runat="server" />
  <wx:GridColumn id="gcQuantityUsed" Bind="QuantityUsed" runat="server" />
  <wx:GridColumn id="gcRate" Bind="Rate" runat="server" />
  <wx:GridColumn id="gcTotalCost" Bind="TotalCost" runat="server" />
</wx:Grid>
