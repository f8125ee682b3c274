<%@ Control Language="c#" Inherits="Welririx.AssetManagement.INSPCostNewFleetEquipmentType" %>
<wx:EditBox id="editBoxEquipmentType" Bind="FleetEquipmentInspectionCost.EquipmentType.Code" Format="Text" Required="true" runat="server" />
<wx:EditBox id="editBoxOperator" Bind="FleetEquipmentInspectionCost.Operator.EmployeeID" Format="Text" runat="server" />
<wx:EditBox id="editBoxQuantityUsed" Bind="FleetEquipmentInspectionCost.QuantityUsed" Format="Number" Required="true" runat="server" />
<wx:EditBox id="editBoxComments" Bind="FleetEquipmentInspectionCost.Comments" Format="Text" runat="server" />
<wx:EditBox id="ebRate" Bind="persist.Rate" Format="Money" runat="server" />
<wx:EditBox id="editboxChargeFrom" Bind="persist.ChargeDateTime" Format="Date" Required="true" runat="server" />
<wx:EditBox id="editboxChargeTo" Bind="persist.ChargeDateTimeEnd" Format="Date" runat="server" />
<wx:Grid id="gridFleetEqTypeUsage" Bind="FleetEquipmentInspectionCostCollection" KeyField="CostKey" runat="server">
  <wx:GridColumn id="gcType" Bind="EquipmentType.Code" runat="server" />
  <wx:GridColumn id="gcQuantityUsed" Bind="QuantityUsed" runat="server" />
  <wx:GridColumn id="gcChargeFrom" Bind="ChargeDateTime" runat="server" />
  <wx:GridColumn id="gcTotalCost" Bind="TotalCost" runat="server" />
</wx:Grid>
