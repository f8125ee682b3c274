/*
 * Runs the work-order results window. InitView opens the page, stores the grid's DataTable in
 * state and records how many work orders include expired assets. InitialLoad reads the table back,
 * clears it from state, loads it into the page's woGrid and, if the count is positive, shows a
 * localized warning. The count is kept between requests under the miWOWithExpiredAssets state key.
 */
using System.Data;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Applets;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public class AfterGenerateWorkOrdersApplet : ChildVisualApplet
    {
        /// <summary>
        /// Count of generated work orders that reference expired assets; 0 means no warning.
        /// </summary>
        private int m_iWOWithExpiredAssets=0;
        
        protected override string PageUrl
        {
            get
            {
                return this.PagePath + "/ScheduledMaintenance/AfterGenerateWorkOrders.aspx";
            }
        }
        public AfterGenerateWorkOrdersApplet()
        {
        }

        #region Saving and Retrieving State Settings

        protected override void SaveStateSettings()
        {
            base.SaveStateSettings();

            this.SaveStateValue("miWOWithExpiredAssets", m_iWOWithExpiredAssets);
        }

        protected override Result RetrieveStateSettings()
        {
            // The cast expects SaveStateSettings to have stored an int under this key on an
            // earlier request.
            m_iWOWithExpiredAssets = (int)this.GetStateValue("miWOWithExpiredAssets");

            return base.RetrieveStateSettings();
        }

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();

            this.ClearStateValue("miWOWithExpiredAssets");
        }
        #endregion

        /// <summary>
        /// Opens the window before the table is saved; the table is read only later, in
        /// InitialLoad.
        /// </summary>
        public Result InitView(DataTable gridInfo, int iWOWithExpiredAssets)
        {
            OpenWindow(PageUrl, 600, 436);
            this.SaveStateValue("gridInfo", gridInfo);
            m_iWOWithExpiredAssets = iWOWithExpiredAssets;

			return Result.Success;
        }

        protected override Result InitialLoad()
		{
			Result result       = Result.Success;
            Grid grid           = (Page as AfterGenerateWorkOrders).woGrid;
			DataTable gridInfo  = (DataTable)GetStateValue("gridInfo");
            
			this.ClearStateValue("gridInfo");
            grid.AddData(gridInfo);

            // For example, a count of 2 loads the WorkOrderHasExpiredAsset text with "2" as its
            // argument and opens it in a message box.
            if (this.m_iWOWithExpiredAssets > 0)
            {
                string mesg = "WorkOrderHasExpiredAsset";
                result += LoadLocalString(
                    ref mesg,
                    mesg,
                    m_iWOWithExpiredAssets.ToString());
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
