// Stand-in for the CRM module's service request windows (Welririx.CRM): the request type lookup
// (starting from the code typed; hands back the chosen type's code) and the service request
// viewer (a request's type, asset, dates and comments).
using Welririx.Core;
using Welririx.Search;
using Welririx.UI.Web;

namespace Welririx.CRM
{
  public partial class ServiceRequestAsset
  {
    public string ID { get { return Get<string>("ID"); } }
  }

  public partial class RequestTypeLookupApplet : PopupSearchApplet
  {
    public Result InitView(string requestType)
    {
      return OpenPopup("/CRM/RequestTypeLookup.aspx", "ebRequestType", requestType);
    }

    public override Result SelectRecord() { return HandBack("RequestType"); }
  }

  public partial class SRInfoViewerChildApplet : ChildVisualApplet
  {
    public Result InitView(int requestNumber)
    {
      var request = new ServiceRequest { CurrentUser = CurrentUser, ServiceRequestNumber = requestNumber };
      Result result = request.LoadByKey();
      if (!result.IsSuccess)
        return result;
      CompList.Add(request, "ServiceRequest");
      return OpenWindow("/CRM/SRInfoViewer.aspx");
    }
  }
}
