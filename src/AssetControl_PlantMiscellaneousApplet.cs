using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Maps the single-field asset control to the plant miscellaneous asset type and its info
    /// viewer through two fixed monikers, leaving layout and field handling to
    /// AssetControl_SingleFieldApplet.
    /// </summary>
    public class AssetControl_PlantMiscellaneousApplet : AssetControl_SingleFieldApplet
    {
        protected override string AssetTypeMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Plant.PlantMiscellaneous";
            }
        }

        protected override string InfoViewerMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Plant.PlantMiscellaneousInfoViewerApplet";
            }
        }
    }   
}
