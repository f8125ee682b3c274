#region

using Welririx.UI.Web.Controls;
using Welririx.Core.Business;
using Welririx.Core;
using Welririx.DBHelper;
using Welririx.Common;

#endregion

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Summary description for AssetControl_SimpleAssetApplet.
    /// </summary>
    public class AssetControl_SimpleAssetApplet : Welririx.AssetManagement.AssetControl_SingleFieldApplet
    {
        #region Properties

        /// <summary>
        /// Overriden to return the simple asset moniker
        /// </summary>
        protected override string AssetTypeMoniker
        {
            get
            {
                // This moniker selects the business component used for simple assets.
                return "Welririx.AssetManagement.SimpleAgencyAsset";
            }
        }

        /// <summary>
        /// Overrides the default and returns the correct info viewer moniker
        /// for the simple asset component
        /// </summary>
        protected override string InfoViewerMoniker
        {
            get
            {
                // This info viewer is the same one used by the network and segment asset controls.
                return "Welririx.AssetManagement.AgencyDefined.AgencyAssetInfoViewerApplet";
            }
        }
        #endregion
    }
}
