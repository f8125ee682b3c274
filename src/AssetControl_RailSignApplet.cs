using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Maps the single-field asset control to the rail sign asset type and its info viewer through
    /// two fixed monikers, with all other behaviour left to AssetControl_SingleFieldApplet.
    /// </summary>
    public class AssetControl_RailSignApplet : AssetControl_SingleFieldApplet
    {
        protected override string AssetTypeMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Railway.RailSign";
            }
        }

        protected override string InfoViewerMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Railway.RailSignInfoViewerApplet";
            }
        }
    }   
}
