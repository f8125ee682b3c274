/*
 * Adapts the single-field asset control by supplying constant values for its two moniker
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
    public class AssetControl_WaterBackflowPreventerApplet : AssetControl_SingleFieldApplet
    {
        /// <summary>
        /// Both overrides return the same literal on every call, for every instance.
        /// </summary>
        protected override string AssetTypeMoniker
        {
            get { return "Welririx.AssetManagement.Water.WaterBackflowPreventer"; }
        }

        protected override string InfoViewerMoniker
        {
            get { return "Welririx.AssetManagement.Water.WaterBackflowInfoViewerApplet"; }
        }
    }
}
