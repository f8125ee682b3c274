/*
 * Code-behind for the log entry page. It declares the navigation bar, buttons, menu commands, cost
 * tab pages, log info tab pane and the date, log type and logged-by fields used by the markup. Its
 * only behaviour sets the header title twice during the page lifecycle.
 */
using System;
using Welririx.Core;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Mvc;

namespace Welririx.AssetManagement
{
    public class CreateInspectionLogEntry : Welririx.UI.Web.Controls.InfoViewerPage
    {
        #region Child Controls

        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
        protected Welririx.UI.Web.Controls.Button button1;
        protected Welririx.UI.Web.Controls.Button button2;
        protected Welririx.UI.Web.Controls.MenuCommand mcAddActivityGroup;
        protected Welririx.UI.Web.Controls.MenuCommand mcAddActivityType;
        protected Welririx.UI.Web.Controls.TabPage tpgCosts_Labor;
        protected Welririx.UI.Web.Controls.TabPage tpgCosts_Contractor;
        protected Welririx.UI.Web.Controls.TabPage tpgCosts_ExtraItem;
        protected Welririx.UI.Web.Controls.TabPage tpgCosts_Tool;
        protected Welririx.UI.Web.Controls.GroupBox gbCreateTaskDefinition;
        protected Welririx.UI.Web.Controls.TabPane tpnLogInfo;
        protected Welririx.UI.Web.Controls.EditBox ebToDate;
        protected Welririx.UI.Web.Controls.EditBox ebLogTypeCode;
        protected Welririx.UI.Web.Controls.EditBox ebFromDate;
        protected Welririx.UI.Web.Controls.EditBox ebLoggedBy;
        protected Welririx.UI.Web.Controls.MenuCommand menuCommand1;

        #endregion Child Controls

        private void Page_Load(object sender, System.EventArgs e)
        {
            // InitializeComponent sets "Log Entry" during OnInit. This handler runs later on Load
            // and replaces that title for every request that raises Load.
            HeaderTitle = "Asset Log Entry";
        }

        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the Load handler and the first title
            // are set before base initialization.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            HeaderTitle = "Log Entry";
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
