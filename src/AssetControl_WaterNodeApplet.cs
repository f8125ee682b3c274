/*
 * Adapts the single-field asset control by overriding its two moniker properties with fixed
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
    public class AssetControl_WaterNodeApplet : AssetControl_SingleFieldApplet
    {
        /// <summary>
        /// Both values are constants, identical on every call.
        /// </summary>
        protected override string AssetTypeMoniker
        {
            get { return "Welririx.AssetManagement.Water.WaterNode"; }
        }

        protected override string InfoViewerMoniker
        {
            get { return "Welririx.AssetManagement.Water.WaterNodeInfoViewerApplet"; }
        }
    }
}
