/*
 * Specialises the main-par asset control, not the single-field one, by overriding its two moniker
 * properties.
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
    public class AssetControl_WaterMainApplet : AssetControl_MainParApplet
    {
        /// <summary>
        /// Both getters return constant strings, identical for every instance.
        /// </summary>
        protected override string AssetTypeMoniker
        {
            get { return "Welririx.AssetManagement.Water.WaterMain"; }
        }

        protected override string InfoViewerMoniker
        {
            get { return "Welririx.AssetManagement.Water.WaterMainInfoViewerApplet"; }
        }
    }
}
