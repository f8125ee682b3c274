<%@ Control Language="c#" Inherits="Welririx.AssetManagement.INSPCostNewProfessional" %>
<wx:EditBox id="editboxContractor" Bind="ContractorInspectionCost.ContractorContact.ContractorId" Format="Text" Required="true" runat="server" />
<wx:EditBox id="editboxUsage" Bind="ContractorInspectionCost.Usage" Format="Number" Required="true" runat="server" />
<wx:EditBox id="editboxComments" Bind="ContractorInspectionCost.Comments" Format="Text" runat="server" />
<wx:EditBox id="ebRate" Bind="persist.Rate" Format="Money" runat="server" />
<wx:EditBox id="editboxChargeFrom" Bind="persist.ChargeDateTime" Format="Date" Required="true" runat="server" />
<wx:EditBox id="editboxChargeTo" Bind="persist.ChargeDateTimeEnd" Format="Date" runat="server" />
<wx:Grid id="gridProfessionalUsage" Bind="ContractorInspectionCostCollection" KeyField="CostKey" runat="server">
  <wx:GridColumn id="gcContractor" Bind="ContractorContact.ContractorId" runat="server" />
  <wx:GridColumn id="gcUsage" Bind="Usage" runat="server" />
  <wx:GridColumn id="gcChargeFrom" Bind="ChargeDateTime" runat="server" />
  <wx:GridColumn id="gcTotalCost" Bind="TotalCost" runat="server" />
</wx:Grid>
