using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Maps the single-field asset control to the plant equipment asset type and its info viewer
    /// through two fixed monikers; layout and field handling come from
    /// AssetControl_SingleFieldApplet.
    /// </summary>
    public class AssetControl_PlantEquipmentApplet : AssetControl_SingleFieldApplet
    {
        protected override string AssetTypeMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Plant.PlantEquipment";
            }
        }

        protected override string InfoViewerMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Plant.PlantEquipmentInfoViewerApplet";
            }
        }
    }   
}
