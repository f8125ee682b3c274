/*
 * Maps the single-field asset control to the vehicle asset type, whose viewer moniker carries a
 * Fleet prefix the type name lacks, so both strings must be kept exactly as written.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public class AssetControl_VehicleApplet : AssetControl_SingleFieldApplet
    {
        protected override string AssetTypeMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Fleet.Vehicle";
            }
        }

        protected override string InfoViewerMoniker
        {
            get
            {
                return "Welririx.AssetManagement.Fleet.FleetVehicleInfoViewerApplet";
            }
        }
    }   
}
