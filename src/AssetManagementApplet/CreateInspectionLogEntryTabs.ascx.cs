/*
 * Code-behind for the inspection log entry tab area. It declares the group box, tab pane and
 * comments tab page used by the markup, and its empty Page_Load adds no behaviour.
 */
using System;

namespace AssetManagementApplet
{
    /// <summary>
    /// Tabs of the inspection log entry.
    /// </summary>
    public class CreateInspectionLogEntryTabs : System.Web.UI.UserControl
    {
        #region Child Controls

        protected Welririx.UI.Web.Controls.GroupBox gbTabPane;
        protected Welririx.UI.Web.Controls.TabPane tpnLogInfo;
        protected Welririx.UI.Web.Controls.TabPage tpgComments;

        #endregion Child Controls

        //********************************************************************
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
