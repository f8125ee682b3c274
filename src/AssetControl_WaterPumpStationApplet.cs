/*
 * Adapts the single-field asset control by overriding only its two moniker properties with fixed
 * strings.
 */
using Welririx.AssetManagement;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Search;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
    public class AssetControl_WaterPumpStationApplet : AssetControl_SingleFieldApplet
    {
        /// <summary>
        /// Both getters return literals, so the values never vary between instances.
        /// </summary>
        protected override string AssetTypeMoniker
        {
            get { return "Welririx.AssetManagement.Water.WaterPumpStation"; }
        }

        protected override string InfoViewerMoniker
        {
            get { return "Welririx.AssetManagement.Water.WaterPumpStationInfoViewerApplet"; }
        }
    }
}
