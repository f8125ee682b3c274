<%@ Control Language="c#" Inherits="Welririx.AssetManagement.INSPCostNewExtraItem" %>
<wx:EditBox id="editBoxExtraItem" Bind="ExtraItemInspectionCost.ExtraItem.Code" Format="Text" Required="true" runat="server" />
<wx:EditBox id="editBoxQuantityUsed" Bind="ExtraItemInspectionCost.QuantityUsed" Format="Number" Required="true" runat="server" />
<wx:EditBox id="editBoxComments" Bind="ExtraItemInspectionCost.Comments" Format="Text" runat="server" />
<wx:EditBox id="ebRate" Bind="persist.Rate" Format="Money" runat="server" />
<wx:EditBox id="editboxChargeFrom" Bind="persist.ChargeDateTime" Format="Date" Required="true" runat="server" />
<wx:EditBox id="editboxChargeTo" Bind="persist.ChargeDateTimeEnd" Format="Date" runat="server" />
<wx:Grid id="gridExtraItemUsage" Bind="ExtraItemInspectionCostCollection" KeyField="CostKey" runat="server">
  <wx:GridColumn id="gcExtraItem" Bind="ExtraItem.Code" runat="server" />
  <wx:GridColumn id="gcQuantityUsed" Bind="QuantityUsed" runat="server" />
  <wx:GridColumn id="gcChargeFrom" Bind="ChargeDateTime" runat="server" />
  <wx:GridColumn id="gcTotalCost" Bind="TotalCost" runat="server" />
</wx:Grid>
