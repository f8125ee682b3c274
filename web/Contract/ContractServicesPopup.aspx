<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebContract" Moniker="ServiceContractRate.Contract.ContractID" runat="server" />
<wx:EditBox id="ebContractor" Moniker="ServiceContractRate.ContractorContact.ContractorId" runat="server" />
<wx:EditBox id="ebSection" Moniker="ServiceContractRate.ContractLineItem.Section" runat="server" />
<wx:EditBox id="ebSubsection" Moniker="ServiceContractRate.ContractLineItem.Subsection" runat="server" />
<wx:EditBox id="ebReference" Moniker="ServiceContractRate.ContractLineItem.Reference" runat="server" />
<wx:Grid id="sGrid" KeyField="RateKey" runat="server">
  <wx:GridColumn id="ContractID" Moniker="ServiceContractRate.Contract.ContractID" runat="server" />
  <wx:GridColumn id="ContractorId" Moniker="ServiceContractRate.ContractorContact.ContractorId" runat="server" />
  <wx:GridColumn id="Section" Moniker="ServiceContractRate.ContractLineItem.Section" runat="server" />
  <wx:GridColumn id="Subsection" Moniker="ServiceContractRate.ContractLineItem.Subsection" runat="server" />
  <wx:GridColumn id="Reference" Moniker="ServiceContractRate.ContractLineItem.Reference" runat="server" />
  <wx:GridColumn id="Description" Moniker="ServiceContractRate.ContractLineItem.Description" runat="server" />
  <wx:GridColumn id="ContractKey" Moniker="ServiceContractRate.Contract" runat="server" />
  <wx:GridColumn id="ContractLineItemKey" Moniker="ServiceContractRate.ContractLineItem" runat="server" />
  <wx:GridColumn id="RateKey" Moniker="ServiceContractRate.RateKey" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
