<%@ Control Language="c#" Inherits="Welririx.AssetManagement.INSPCostNewPlantEquipment" %>
<wx:EditBox id="AssetControl_PEQ_SearchEdit_ebID" Format="Text" Required="true" runat="server" />
<wx:EditBox id="ebPEQCurrentUsage" Format="Number" runat="server" />
<wx:EditBox id="editBoxOperator" Bind="PlantEquipmentInspectionCost.Operator.EmployeeID" Format="Text" runat="server" />
<wx:EditBox id="editBoxQuantityUsed" Bind="PlantEquipmentInspectionCost.QuantityUsed" Format="Number" Required="true" runat="server" />
<wx:EditBox id="editboxHoursWorked" Bind="persist.HoursWorked" Format="Number" runat="server" />
<wx:EditBox id="editBoxComments" Bind="PlantEquipmentInspectionCost.Comments" Format="Text" runat="server" />
<wx:EditBox id="ebRate" Bind="persist.Rate" Format="Money" runat="server" />
<wx:EditBox id="editboxChargeFrom" Bind="persist.ChargeDateTime" Format="Date" Required="true" runat="server" />
<wx:EditBox id="editboxChargeTo" Bind="persist.ChargeDateTimeEnd" Format="Date" runat="server" />
<wx:Grid id="gridPlantEqUsage" Bind="PlantEquipmentInspectionCostCollection" KeyField="CostKey" runat="server">
  <wx:GridColumn id="gcUnit" Bind="EquipmentUnit.ID" runat="server" />
  <wx:GridColumn id="gcType" Bind="EquipmentType.Code" runat="server" />
  <wx:GridColumn id="gcQuantityUsed" Bind="QuantityUsed" runat="server" />
  <wx:GridColumn id="gcChargeFrom" Bind="ChargeDateTime" runat="server" />
  <wx:GridColumn id="gcTotalCost" Bind="TotalCost" runat="server" />
</wx:Grid>
