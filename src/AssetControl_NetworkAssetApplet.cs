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
    /// Summary description for AssetControl_NetworkAssetApplet.
    /// </summary>
    public class AssetControl_NetworkAssetApplet : Welririx.AssetManagement.AssetControl_MainParApplet
    {
        #region Properties

        /// <summary>
        /// Overriden to return the network asset moniker
        /// </summary>
        protected override string AssetTypeMoniker
        {
            get
            {
                // This moniker selects the business component used for network assets. Changing it
                // changes which asset type the control looks up.
                return "Welririx.AssetManagement.NetworkAgencyAsset";
            }
        }

        /// <summary>
        /// Overrides the default and returns the correct info viewer moniker
        /// for the network asset component
        /// </summary>
        protected override string InfoViewerMoniker
        {
            get
            {
                // Network, simple and segment assets share the same info viewer applet.
                return "Welririx.AssetManagement.AgencyDefined.AgencyAssetInfoViewerApplet";
            }
        }

        #endregion
    }
}
