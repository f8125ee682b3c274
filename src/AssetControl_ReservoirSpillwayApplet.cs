/*
 * Maps the single-field asset control to the reservoir spillway asset type and its info viewer
 * through two fixed monikers, leaving layout and field handling to AssetControl_SingleFieldApplet.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public class AssetControl_ReservoirSpillwayApplet : AssetControl_SingleFieldApplet
    {
        protected override string AssetTypeMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Reservoir.ReservoirSpillway";
            }
        }

        protected override string InfoViewerMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Reservoir.ReservoirSpillwayInfoViewerApplet";
            }
        }
    }   
}
