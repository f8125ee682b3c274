using Welririx.Core;
using Welririx.UI.Web;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// This applet is responsible for adding costs to Inspection Records.
    /// </summary>
    public partial class INSPCostsAddApplet : Welririx.UI.Web.VisualApplet
    {

        //Path
        protected static string PAGEURL = "/INSPCostsAdd.aspx";
        /// <summary>
        /// Enum used to store various Applet error codes.
        /// </summary>
        public enum AppletErrorCode
        {
            /// <summary   SFR="3291">
            /// No value specified for the Charge From field.
            /// </summary>
            NEEDChargeFrom = 1,

            /// <summary   SFR="3291">
            /// No value specified for the Charged Time field.
            /// </summary>
            NEEDWorkTime,

            /// <summary   SFR="3291">
            /// The date specified in one of the date fields is more than one (1) day in the future. Please check the system date and the date entered in the Charge From field.
            /// </summary>
            ///                
            DATESIncorrect
        };

        /// <summary>
        /// Looks up the Vehicle buy applet's key field and based on this key, gets the total usage of that Vehicle
        /// which will be displayed on the screen.
        /// </summary>
        /// <returns>A Result object that represents the outcome of the method.</returns>
        public Welririx.Core.Result OnVEHChange(params object[] parameters)
        {
            // Results from each step are added together, so a later failure is kept even when an
            // earlier step succeeded.
            Welririx.Core.Result rLookUp = Welririx.Core.Result.Success;
            Welririx.AssetManagement.Fleet.IVehicle cVeh;

            cVeh = (Welririx.AssetManagement.Fleet.IVehicle)NewComponent("Welririx.AssetManagement.Fleet.Vehicle");
            // A grid selection passes a GridState as the first parameter; with no parameters the
            // vehicle is read from the asset search box instead.
            if (parameters != null && parameters.Length > 0 && parameters[0] is Welririx.UI.Web.Controls.GridState)
            {
                Welririx.UI.Web.Controls.GridState gridState = (Welririx.UI.Web.Controls.GridState)parameters[0];

                // The selected grid key is taken as the vehicle's asset key.
                cVeh.AssetKey = Converter.CastToInt(gridState.SelectedKey);
                rLookUp += cVeh.LoadByKey();

                // Usage is shown only when the vehicle was found; a failed or empty lookup leaves
                // the usage box untouched.
                if (rLookUp.IsSuccess && !rLookUp.IsNoDataFound)
                {
                    rLookUp += SetControlValueContaining("ebVEHCurrentUsage", cVeh.TotalUsage);
                }
            }
            else
            {
                // The asset control may be absent from this screen, and then nothing is looked up
                // or changed.
                var ctlName = GetDecoratedName("AssetControl_VEH_SearchEdit_ebID");
                if (ctlName != null)
                {
                    var asset = GetControlValueContaining("AssetControl_VEH_SearchEdit_ebID").ToString();
                    // An empty asset ID leaves this at zero, so the usage box is reset to 0
                    // instead of keeping an older vehicle's value.
                    double totalUsage = 0;
                    if (asset.Length > 0)
                    {
                        cVeh.ID = asset;
                        rLookUp += cVeh.LoadByID();
                        totalUsage = cVeh.TotalUsage;

                    }
                    rLookUp += SetControlValueContaining("ebVEHCurrentUsage", totalUsage);
                }
            }
            return rLookUp;
        }

        #region ClearAssetControl

        /// <summary>
        /// Asks every child applet whose ID contains the AssetControl applet ID to clear itself; a
        /// failed instance lookup skips only that child.
        /// </summary>
        private Result ClearAssetControl()
        {
            var rslt = Result.Success;
            // Child delegates are validated first so the loop sees the current set of child
            // applets.
            ValidateChildApplets();
            foreach (var item in ChildDelegates)
            {
                if (item.AppletID.Contains("Welririx.AssetManagement.AssetControl"))
                {
                    VisualApplet applet;
                    // Plain assignment here replaces the result of earlier children, so only the
                    // last matched child's outcome is returned.
                    rslt = GetAppletInstance(out applet, new Welririx.UI.Web.VisualContext(null, Page, null, item.AppletID, item.Moniker, VContext.Data));
                    if (rslt.IsSuccess)
                    {
                        rslt += applet.Execute("ClearAssetControl");
                    }
                }
            }
            return rslt;
        }

        #endregion

    }

}
