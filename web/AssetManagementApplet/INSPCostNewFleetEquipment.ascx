<%@ Control Language="c#" Inherits="Welririx.AssetManagement.INSPCostNewFleetEquipment" %>
<wx:EditBox id="AssetControl_FEQ_SearchEdit_ebID" Format="Text" Required="true" runat="server" />
<wx:EditBox id="ebFEQCurrentUsage" Format="Number" runat="server" />
<wx:EditBox id="editBoxOperator" Bind="FleetEquipmentInspectionCost.Operator.EmployeeID" Format="Text" runat="server" />
<wx:EditBox id="editBoxQuantityUsed" Bind="FleetEquipmentInspectionCost.QuantityUsed" Format="Number" Required="true" runat="server" />
<wx:EditBox id="editBoxTotalUsage" Bind="persist.HoursWorked" Format="Number" runat="server" />
<wx:EditBox id="editBoxComments" Bind="FleetEquipmentInspectionCost.Comments" Format="Text" runat="server" />
<wx:EditBox id="ebRate" Bind="persist.Rate" Format="Money" runat="server" />
<wx:EditBox id="editboxChargeFrom" Bind="persist.ChargeDateTime" Format="Date" Required="true" runat="server" />
<wx:EditBox id="editboxChargeTo" Bind="persist.ChargeDateTimeEnd" Format="Date" runat="server" />
<wx:Grid id="gridFleetEqUsage" Bind="FleetEquipmentInspectionCostCollection" KeyField="CostKey" runat="server">
  <wx:GridColumn id="gcUnit" Bind="EquipmentUnit.ID" runat="server" />
  <wx:GridColumn id="gcType" Bind="EquipmentType.Code" runat="server" />
  <wx:GridColumn id="gcQuantityUsed" Bind="QuantityUsed" runat="server" />
  <wx:GridColumn id="gcChargeFrom" Bind="ChargeDateTime" runat="server" />
  <wx:GridColumn id="gcTotalCost" Bind="TotalCost" runat="server" />
</wx:Grid>
