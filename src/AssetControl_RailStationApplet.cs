using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Maps the single-field asset control to the rail station asset type and its info viewer
    /// through two fixed monikers; layout, names and lost-focus behaviour come from
    /// AssetControl_SingleFieldApplet.
    /// </summary>
    public class AssetControl_RailStationApplet : AssetControl_SingleFieldApplet
    {
        protected override string AssetTypeMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Railway.RailStation";
            }
        }

        protected override string InfoViewerMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Railway.RailStationInfoViewerApplet";
            }
        }
    }   
}
