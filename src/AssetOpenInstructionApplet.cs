/*
 * Shows the standard operating procedure of one inspection type in a modal window. InitView stores
 * the type key and opens the window, and the state methods carry the key into the later request.
 * InitialLoad then loads the type by that key and copies its StandardOperatingProcedure text into
 * the htmlStdOpProc control.
 */
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.ServerApplication;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
    public class AssetOpenInstructionApplet: ChildVisualApplet
    {
        #region Protected Member
        /// <summary>
        /// Virtual so a subclass can supply the moniker of the inspection type component that
        /// InitialLoad creates.
        /// </summary>
        protected virtual string m_MON_SERVINSP
        { get { return ""; } }
        #endregion

        #region Private Member Variables
        /// <summary>
        /// Starts at 1; InitialLoad loads nothing unless the key is above 1.
        /// </summary>
        int inspTypeKey = 1;
        #endregion

        #region Properties

        #region PagenUrl
        protected override string PageUrl
        {
            get
            {
                return PagePath + "/../AssetManagementApplet/Inspections/AssetInspTypeInstruction.aspx";
            }

        }
        #endregion

        #endregion

        #region Applet Methods

        #region RetrieveStateSettings
        protected override Result RetrieveStateSettings()
        {

            Result res = base.RetrieveStateSettings();

            //Get state settings
            inspTypeKey = (int)GetStateValue("inspTypeKey");

            return res;
        }
        #endregion

        #region SaveStateSettings
        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);

            //Save the current state settings.
            this.SaveStateValue("inspTypeKey", inspTypeKey);
        }
        #endregion
        #region CleanUp
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();

            //Clear state settings.
            this.ClearStateValue("inspTypeKey");
        }
        #endregion


        #region InitView
        public Result InitView(int typeKey, string InspType)
        {
            Result res = Result.Success;

            inspTypeKey = typeKey;

            // Only the key is kept here. The page opens in a later request, so the key reaches
            // InitialLoad through SaveStateSettings and RetrieveStateSettings.
            res = base.OpenModalWindow(PageUrl, 536, 536, "Standard Operating Procedure");

            return res;
        }
        #endregion
        #region InitialLoad
        protected override Result InitialLoad()
        {
            Result res = Result.Success;

            // A key of 1 or less leaves the control empty and returns Success.
            if (inspTypeKey > 1)
            {
                IComponent compType = this.NewComponent(m_MON_SERVINSP);
                if (compType != null)
                {
                    res = compType.Clear();
                    if (res.IsSuccess)
                    {
                        compType.SetProperty("InspectionTypeKey", inspTypeKey);
                        res = compType.LoadByKey();
                        // The text is copied only when a record was actually found; a missing
                        // control is skipped without error.
                        if (res.IsSuccess && !res.IsNoDataFound)
                        {
                            HTMLComments com = FindControl("htmlStdOpProc") as HTMLComments;
                            if (com != null)
                            {
                                //Load stoProc data
                                com.Text = compType.GetProperty("StandardOperatingProcedure").ToString();

                            }


                        }
                    }
                }
            }
            return res;

        }
        #endregion

        #endregion
    }
}
