/*
 * Code-behind for the network bulk-update info control. The applet chooses it for asset type
 * numbers of 1000 or more whose class is Network, unless they are listed in AdvancedTypes. It
 * declares the standard schedule and completion fields plus weather and media number, but no
 * pre-clean field. Page_Load is empty. The applet's SetMonikers later sets the inspection moniker
 * on any field whose binding starts with "ServiceInsp.".
 */
using System;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Mass Inspection update user control
    /// </summary>
    public class BulkUpdateInspection_InfoNetwork : System.Web.UI.UserControl
    {
        protected Welririx.UI.Web.Controls.GroupBox scheduleGroupBox;
        protected Welririx.UI.Web.Controls.EditBox ebInitDate;
        protected Welririx.UI.Web.Controls.EditBox ebInitBy;
        protected Welririx.UI.Web.Controls.EditBox scheduledDateEditBox;
        protected Welririx.UI.Web.Controls.EditBox expireDateEditBox;
        protected Welririx.UI.Web.Controls.EditBox crewEditBox;
        protected Welririx.UI.Web.Controls.EditBox crewLeaderEditBox;
        protected Welririx.UI.Web.Controls.EditBox ebProject;
        protected Welririx.UI.Web.Controls.EditBox ebSource;
        protected Welririx.UI.Web.Controls.EditBox ebReferenceNum;
        protected Welririx.UI.Web.Controls.EditBox ebPlanKey;
        protected Welririx.UI.Web.Controls.Label lblBudgetNum;
        protected Welririx.UI.Web.Controls.UserControlContainer uccSourceBudgetNum;
        protected Welririx.UI.Web.Controls.EditBox ebPriority;
        protected Welririx.UI.Web.Controls.EditBox ebProblem;
        protected Welririx.UI.Web.Controls.EditBox ebWeather;
        protected Welririx.UI.Web.Controls.EditBox ebMediaNum;
        protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
        protected Welririx.UI.Web.Controls.EditBox startDateEditBox;
        protected Welririx.UI.Web.Controls.EditBox completedDateEditBox;
        protected Welririx.UI.Web.Controls.EditBox completedByEditBox;

        //*********************************************
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
