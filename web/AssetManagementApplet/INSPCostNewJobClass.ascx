<%@ Control Language="c#" Inherits="Welririx.AssetManagement.INSPCostNewJobClass" %>
<wx:EditBox id="editboxJobClassification" Bind="LaborInspectionCost.JobClassification.Code" Format="Text" Required="true" runat="server" />
<wx:EditBox id="editboxHoursWorked" Bind="LaborInspectionCost.HoursWorked" Format="Number" Required="true" runat="server" />
<wx:EditBox id="editboxComments" Bind="LaborInspectionCost.Comments" Format="Text" runat="server" />
<wx:EditBox id="editboxPayType" Bind="persist.PayType.Code" Format="Text" runat="server" />
<wx:EditBox id="ebRate" Bind="persist.Rate" Format="Money" runat="server" />
<wx:EditBox id="editboxChargeFrom" Bind="persist.ChargeDateTime" Format="Date" Required="true" runat="server" />
<wx:EditBox id="editboxChargeTo" Bind="persist.ChargeDateTimeEnd" Format="Date" runat="server" />
<wx:Grid id="gridJobClassUsage" Bind="LaborInspectionCostCollection" KeyField="CostKey" runat="server">
  <wx:GridColumn id="gcJobClass" Bind="JobClassification.Code" runat="server" />
  <wx:GridColumn id="gcPayType" Bind="PayType.Code" runat="server" />
  <wx:GridColumn id="gcHoursWorked" Bind="HoursWorked" runat="server" />
  <wx:GridColumn id="gcRate" Bind="Rate" runat="server" />
  <wx:GridColumn id="gcChargeFrom" Bind="ChargeDateTime" runat="server" />
  <wx:GridColumn id="gcChargeTo" Bind="ChargeDateTimeEnd" runat="server" />
</wx:Grid>
