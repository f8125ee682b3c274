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
    /// Summary description for AssetControl_SegmentAssetApplet.
    /// </summary>
    public class AssetControl_SegmentAssetApplet : Welririx.AssetManagement.AssetControl_SegmentParApplet
    {
        #region Properties

        /// <summary>
        /// Overriden to return the segment asset moniker
        /// </summary>
        protected override string AssetTypeMoniker
        {
            get
            {
                // This moniker selects the business component used for segment assets.
                return "Welririx.AssetManagement.SegmentAgencyAsset";
            }
        }

        /// <summary>
        /// Overrides the default and returns the correct info viewer moniker
        /// for the segment asset component
        /// </summary>
        protected override string InfoViewerMoniker
        {
            get
            {
                // This info viewer is the same one used by the other asset lookup controls.
                return "Welririx.AssetManagement.AgencyDefined.AgencyAssetInfoViewerApplet";
            }
        }
        #endregion
    }
}
