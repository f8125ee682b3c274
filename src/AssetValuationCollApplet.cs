using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Applet class for the Asset Valuation collection applet.
    /// Is a ChildVisualApplet which is intended to be used as a child applet
    /// instead of being accessed directly from the desktop.
    /// </summary>
    public class AssetValuationCollApplet : ChildVisualApplet
    {
    }
}
