using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Maps the single-field asset control to the rail crossing asset type and its info viewer
    /// through two fixed monikers; layout and field names come from AssetControl_SingleFieldApplet.
    /// </summary>
    public class AssetControl_RailCrossingApplet : AssetControl_SingleFieldApplet
    {
        protected override string AssetTypeMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Railway.RailCrossing";
            }
        }

        protected override string InfoViewerMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Railway.RailCrossingInfoViewerApplet";
            }
        }
    }   
}
