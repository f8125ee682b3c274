// Stand-in for the Contract module's contract services popup (Welririx.Contract): the contractors'
// rates of service contract line items, filtered by the contract, contractor, section, subsection
// and reference handed in; hands back the chosen rate's contract key, contractor id and line item
// key.
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Search;

namespace Welririx.Contract
{
  public partial class ContractServicesPopupApplet : PopupSearchApplet
  {
    public ContractServicesPopupApplet()
    {
      DataStore.RegisterReference("ServiceContractRate", "Contract", "ServiceContract");
      DataStore.RegisterReference("ServiceContractRate", "ContractLineItem", "ServiceContractLineItem");
      DataStore.RegisterReference("ServiceContractRate", "ContractorContact", "ContactIdentity");
    }

    public Result InitView(string contract, string contractor, string section, string subsection, string reference)
    {
      return OpenPopup("/Contract/ContractServicesPopup.aspx", "ebContract", contract, "ebContractor", contractor,
        "ebSection", section, "ebSubsection", subsection, "ebReference", reference);
    }

    public override Result SelectRecord() { return HandBack("ContractKey", "ContractorId", "ContractLineItemKey"); }
  }
}
