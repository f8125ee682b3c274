/*
 * Points the single-field asset control at the fluid storage unit type, whose viewer moniker uses
 * a different name (PlantFluidStorage…), so both strings must be kept exactly as written.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public class AssetControl_FluidStorageUnitApplet : AssetControl_SingleFieldApplet
    {
        protected override string AssetTypeMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Plant.FluidStorageUnit";
            }
        }

        protected override string InfoViewerMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Plant.PlantFluidStorageInfoViewerApplet";
            }
        }
    }   
}
