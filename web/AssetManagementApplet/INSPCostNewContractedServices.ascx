<%@ Control Language="c#" Inherits="Welririx.AssetManagement.INSPCostNewContractedServices" %>
<wx:EditBox id="ebContract" Bind="ContractorInspectionCost.Contract.ContractID" Format="Text" Required="true" runat="server" />
<wx:EditBox id="ebContractor" Bind="ContractorInspectionCost.ContractorContact.ContractorId" Format="Text" Required="true" runat="server" />
<wx:EditBox id="ebSection" Bind="ContractorInspectionCost.ContractLineItem.Section" Format="Text" OnChangeRule="OnChangeServiceContractInfo" runat="server" />
<wx:EditBox id="ebSubsection" Bind="ContractorInspectionCost.ContractLineItem.Subsection" Format="Text" OnChangeRule="OnChangeServiceContractInfo" runat="server" />
<wx:EditBox id="ebReference" Bind="ContractorInspectionCost.ContractLineItem.Reference" Format="Text" OnChangeRule="OnChangeServiceContractInfo" runat="server" />
<wx:Button id="buttonLineItem" Command="OnPopupLineItem" ValidatesPageControls="false" runat="server" />
<wx:EditBox id="ebUsage" Bind="ContractorInspectionCost.Usage" Format="Number" Required="true" runat="server" />
<wx:EditBox id="editboxComments" Bind="ContractorInspectionCost.Comments" Format="Text" runat="server" />
<wx:EditBox id="ebRate" Bind="persist.Rate" Format="Money" runat="server" />
<wx:EditBox id="editboxChargeFrom" Bind="persist.ChargeDateTime" Format="Date" Required="true" runat="server" />
<wx:EditBox id="editboxChargeTo" Bind="persist.ChargeDateTimeEnd" Format="Date" runat="server" />
<wx:Grid id="gridProfessionalUsage" Bind="ContractorInspectionCostCollection" KeyField="CostKey" runat="server">
  <wx:GridColumn id="gcContract" Bind="Contract.ContractID" runat="server" />
  <wx:GridColumn id="gcUsage" Bind="Usage" runat="server" />
  <wx:GridColumn id="gcChargeFrom" Bind="ChargeDateTime" runat="server" />
  <wx:GridColumn id="gcTotalCost" Bind="TotalCost" runat="server" />
</wx:Grid>
