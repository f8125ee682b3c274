<%@ Control Language="c#" Inherits="Welririx.AssetManagement.INSPCostNewVehicleType" %>
<wx:EditBox id="editBoxVehicleType" Bind="VehicleInspectionCost.VehicleType.Code" Format="Text" Required="true" runat="server" />
<wx:EditBox id="editBoxOperator" Bind="VehicleInspectionCost.Operator.EmployeeID" Format="Text" runat="server" />
<wx:EditBox id="editBoxQuantityUsed" Bind="VehicleInspectionCost.QuantityUsed" Format="Number" Required="true" runat="server" />
<wx:EditBox id="editBoxComments" Bind="VehicleInspectionCost.Comments" Format="Text" runat="server" />
<wx:EditBox id="ebRate" Bind="persist.Rate" Format="Money" runat="server" />
<wx:EditBox id="editboxChargeFrom" Bind="persist.ChargeDateTime" Format="Date" Required="true" runat="server" />
<wx:EditBox id="editboxChargeTo" Bind="persist.ChargeDateTimeEnd" Format="Date" runat="server" />
<wx:Grid id="gridVehicleTypeUsage" Bind="VehicleInspectionCostCollection" KeyField="CostKey" runat="server">
  <wx:GridColumn id="gcType" Bind="VehicleType.Code" runat="server" />
  <wx:GridColumn id="gcQuantityUsed" Bind="QuantityUsed" runat="server" />
  <wx:GridColumn id="gcChargeFrom" Bind="ChargeDateTime" runat="server" />
  <wx:GridColumn id="gcTotalCost" Bind="TotalCost" runat="server" />
</wx:Grid>
