/*
 * Runs the group-project results window. InitView opens the page and stores the grid's DataTable
 * in state. InitialLoad takes that table back out, fills the page's grid and, when the count of
 * projects with expired assets is above zero, shows a localized message that includes the count.
 * The count is kept between requests under one state key by the save, retrieve and clean-up
 * overrides.
 */
using System.Data;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Applets;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public class AfterGenerateGroupProjectsApplet : ChildVisualApplet
    {
        /// <summary>
        /// Number of generated group projects that contain expired assets; zero suppresses the
        /// warning message.
        /// </summary>
        private int iGroupProjectsWithExpiredAssets = 0;

        protected override string PageUrl
        {
            get
            {
                return this.PagePath + "/ScheduledMaintenance/AfterGenerateGroupProjects.aspx";
            }
        }

        protected override void SaveStateSettings()
        {
            base.SaveStateSettings();

            this.SaveStateValue("iGPWithExpiredAssets", iGroupProjectsWithExpiredAssets);
        }

        protected override Result RetrieveStateSettings()
        {
            // The cast expects SaveStateSettings to have stored an int under this key on an
            // earlier request.
            iGroupProjectsWithExpiredAssets = (int)this.GetStateValue("iGPWithExpiredAssets");

            return base.RetrieveStateSettings();
        }

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();

            this.ClearStateValue("iGPWithExpiredAssets");
        }
        public AfterGenerateGroupProjectsApplet()
        {
        }

        /// <summary>
        /// This overload does not touch iGroupProjectsWithExpiredAssets, so with its initial value
        /// of 0 no warning is shown.
        /// </summary>
        public Result InitView(DataTable gridInfo)
        {
            OpenWindow(PageUrl, 600, 436);
            this.SaveStateValue("gridInfo", gridInfo);
			return Result.Success;
        }

        public Result InitView(DataTable gridInfo, int iGPWithExpiredAssets)
        {
            OpenWindow(PageUrl, 600, 436);
            this.SaveStateValue("gridInfo", gridInfo);

            this.iGroupProjectsWithExpiredAssets = iGPWithExpiredAssets;

            return Result.Success;
        }

        protected override Result InitialLoad()
		{
			Result result       = Result.Success;
            Grid grid           = (Page as AfterGenerateGroupProjects).gpGrid;
			DataTable gridInfo  = (DataTable)GetStateValue("gridInfo");
            
			// Removes the table from state once it has been read, so it is not kept for later
			// requests.
			this.ClearStateValue("gridInfo");
            result += grid.AddData(gridInfo);


            if (this.iGroupProjectsWithExpiredAssets > 0)
            {
                string mesg = "GroupProjectHasExpiredAsset";
                // Loads the localized text for the key and passes the count as its argument; a
                // count of 3, for example, is passed as the string "3".
                result += LoadLocalString(
                    ref mesg,
                    mesg,
                    iGroupProjectsWithExpiredAssets.ToString());
                result += OpenMessageBox(mesg);
            }

            result += base.InitialLoad();
            
            return result;
		}
        
		public Result OnClickOK()
		{
            return (
                CloseModalView(true));
        }
    }
}
