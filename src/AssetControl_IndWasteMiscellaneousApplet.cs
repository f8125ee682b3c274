/*
 * Maps the single-field asset control to the miscellaneous asset type and its info viewer through
 * two fixed monikers, leaving the rest of the control to AssetControl_SingleFieldApplet.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public class AssetControl_IndWasteMiscellaneousApplet : AssetControl_SingleFieldApplet
    {
        protected override string AssetTypeMoniker
        {
            get
            {
                return "Welririx.AssetManagement.IndWaste.IndWasteMiscellaneous";
            }
        }

        protected override string InfoViewerMoniker
        {
            get
            {
                return "Welririx.AssetManagement.IndWaste.IndWasteMiscellaneousInfoViewerApplet";
            }
        }
    }   
}
