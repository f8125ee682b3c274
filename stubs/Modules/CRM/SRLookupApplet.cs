// Stand-in for the CRM module's service request lookup (Welririx.CRM): the service requests,
// starting from the number handed in; hands back its grid state keyed by the chosen number.
using Welririx.Core;
using Welririx.Search;

namespace Welririx.CRM
{
  public partial class SRLookupApplet : PopupSearchApplet
  {
    public Result InitView(bool modal, bool initialSearch, int requestNumber, bool multiSelect)
    {
      return OpenPopup("/CRM/SRLookup.aspx", "ebRequestNumber", requestNumber > 1 ? (object) requestNumber : null);
    }
  }
}
