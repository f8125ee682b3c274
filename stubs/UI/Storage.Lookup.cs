// Stand-in for the platform's per-request storage (Welririx.UI.Web.Storage), for the asset
// lookup: the applet whose event the request serves and the count of its calls, which the
// lookup resets before a search.
namespace Welririx.UI.Web.Storage
{
  public static partial class LocalStorage
  {
    public static readonly RequestStorage Storage = new RequestStorage();
  }

  /// <summary>What the current request keeps about the event it serves.</summary>
  public partial class RequestStorage
  {
    public int EventAppletCalls { get; set; }
    public object EventApplet { get; set; }
  }
}
