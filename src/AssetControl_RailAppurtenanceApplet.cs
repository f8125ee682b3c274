using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Maps the single-field asset control to the rail appurtenance asset type and its info viewer,
    /// leaving layout and field handling to AssetControl_SingleFieldApplet.
    /// </summary>
    public class AssetControl_RailAppurtenanceApplet : AssetControl_SingleFieldApplet
    {
        protected override string AssetTypeMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Railway.RailAppurtenance";
            }
        }

        protected override string InfoViewerMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Railway.RailAppurtenanceInfoViewerApplet";
            }
        }
    }   
}
