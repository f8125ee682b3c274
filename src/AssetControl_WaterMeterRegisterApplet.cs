/*
 * Adapts the single-field asset control by giving its two moniker properties constant values.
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
    public class AssetControl_WaterMeterRegisterApplet : AssetControl_SingleFieldApplet
    {
        /// <summary>
        /// Both getters are fixed literals; nothing else in the base is overridden.
        /// </summary>
        protected override string AssetTypeMoniker
        {
            get { return "Welririx.AssetManagement.Water.WaterMeterRegister"; }
        }

        protected override string InfoViewerMoniker
        {
            get { return "Welririx.AssetManagement.Water.WaterRegisterInfoViewerApplet"; }
        }
    }
}
