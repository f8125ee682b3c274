/*
 * Maps the single-field asset control to the lift station asset type and its info viewer by two
 * fixed monikers; everything else about the control is left to AssetControl_SingleFieldApplet.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public class AssetControl_IndWasteLiftStationApplet : AssetControl_SingleFieldApplet
    {
        protected override string AssetTypeMoniker
        {
            get
            {
                return "Welririx.AssetManagement.IndWaste.IndWasteLiftStation";
            }
        }

        protected override string InfoViewerMoniker
        {
            get
            {
                return "Welririx.AssetManagement.IndWaste.IndWasteLiftStationInfoViewerApplet";
            }
        }
    }   
}
