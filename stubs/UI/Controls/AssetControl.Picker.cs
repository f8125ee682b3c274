// Stand-in for the web platform's asset control (Welririx.UI.Web.Controls.AssetControl), for the
// asset pickers: the component property the picked asset is bound to and that component's class,
// which the picker applet hosted in the control's container works on.
namespace Welririx.UI.Web.Controls
{
  public partial class AssetControl
  {
    /// <summary>The bound property of the page's component, e.g. "MaintSched.Asset.AssetKey".</summary>
    public string Bind { get; set; }
    /// <summary>The class name of the bound component.</summary>
    public string Moniker { get; set; }
  }
}
