using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Maps the single-field asset control to the park asset type and its info viewer by two fixed
    /// monikers, with all other behaviour left to AssetControl_SingleFieldApplet.
    /// </summary>
    public class AssetControl_ParkApplet : AssetControl_SingleFieldApplet
    {
        protected override string AssetTypeMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Park.Park";
            }
        }

        protected override string InfoViewerMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Park.ParkAssetInfoViewerApplet";
            }
        }
    }   
}
