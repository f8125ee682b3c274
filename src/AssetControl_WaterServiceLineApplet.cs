/*
 * Specialises the single-field asset control; its two moniker overrides each return a constant
 * string.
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
    public class AssetControl_WaterServiceLineApplet : AssetControl_SingleFieldApplet
    {
        /// <summary>
        /// No other base member is overridden; both values stay fixed for every instance.
        /// </summary>
        protected override string AssetTypeMoniker
        {
            get { return "Welririx.AssetManagement.Water.WaterServiceLine"; }
        }

        protected override string InfoViewerMoniker
        {
            get { return "Welririx.AssetManagement.Water.WaterServiceInfoViewerApplet"; }
        }
    }
}
