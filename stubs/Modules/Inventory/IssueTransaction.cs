// Stand-in for the Inventory module's issue transaction (Welririx.Inventory): a material issue,
// a row of the IssueTransaction table.
using Welririx.Core.Business;

namespace Welririx.Inventory
{
  public partial interface IIssueTransaction : IComponent
  {
  }

  public partial class IssueTransaction : DataComponent, IIssueTransaction
  {
    public IssueTransaction() : base("IssueTransaction", "IssueTransactionKey") { }
  }
}
