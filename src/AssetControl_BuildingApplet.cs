/*
 * Binds the building/floor/room asset control to the building asset type and its info viewer by
 * returning their fully qualified monikers; layout, field names and formatting come from
 * AssetControl_BldgFloorRoomApplet.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public class AssetControl_BuildingApplet : AssetControl_BldgFloorRoomApplet
    {
        protected override string AssetTypeMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Building.Building";
            }
        }

        protected override string InfoViewerMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Building.BuildingAssetInfoViewerApplet";
            }
        }
    }   
}
