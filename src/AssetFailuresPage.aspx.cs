/*
 * Declares the page that displays the asset failure view: a failure grid plus a three-by-four set
 * of edit boxes and their labels. The page itself does nothing on load; AssetFailuresApplet opens
 * it as a popup and fills its controls, locating them by name fragments such as gFailures and
 * EB6MoFailure. The rows are three measures (failure count, days per failure for this asset, and
 * days per failure across its unit type), and the columns are the 6-month, 12-month, 5-year and
 * 10-year windows.
 */
using System;
using System.Security;
using System.Security.Principal;

using Welririx.Core;
using Welririx.Common;
using Welririx.Core.Security;

using Welririx.UI.Web;
using Welririx.ExceptionHandling;
using Welririx.Core.UserRegistration;
using Welririx.Core.Configuration;

using Welririx.DBHelper;
using Welririx.UI.Web.Controls;
using Welririx.WorkManagement;
using Welririx.Core.Business;
using System.Web.UI.WebControls;


namespace Welririx.AssetManagement
{
    /// <summary>
    /// Page showing the failure history of an asset.
    /// </summary>
    public class AssetFailuresPage : Welririx.UI.Web.Controls.Page
    {
        /// <summary>
        /// The grid's ID must keep containing gFailures, because the applet locates it and its
        /// stored state by that fragment.
        /// </summary>
        protected Welririx.UI.Web.Controls.Grid gFailures;
        /// <summary>
        /// These edit boxes receive the pooled unit-type averages. Renaming them breaks the
        /// applet's SetControlValueContaining calls.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox EB10YrType;
        protected Welririx.UI.Web.Controls.EditBox EB5YrType;
        protected Welririx.UI.Web.Controls.EditBox EB12MoType;
        protected Welririx.UI.Web.Controls.EditBox EB6MoType;
        /// <summary>
        /// These boxes receive this asset's average days between failures for each window.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox EB10YrDays;
        protected Welririx.UI.Web.Controls.EditBox EB5YrDays;
        protected Welririx.UI.Web.Controls.EditBox EB12MoDays;
        protected Welririx.UI.Web.Controls.EditBox EB6MoDays;
        /// <summary>
        /// These boxes receive the failure counts for each window.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox EB10YrFailure;
        protected Welririx.UI.Web.Controls.EditBox EB5YrFailure;
        protected Welririx.UI.Web.Controls.EditBox EB12MoFailure;
        protected Welririx.UI.Web.Controls.EditBox EB6MoFailure;
        protected Welririx.UI.Web.Controls.Label LB10Years;
        protected Welririx.UI.Web.Controls.Label LB5Years;
        protected Welririx.UI.Web.Controls.Label LB12Months;
        protected Welririx.UI.Web.Controls.Label LB6Months;
        protected Welririx.UI.Web.Controls.Label LBMTBFUnitType;
        protected Welririx.UI.Web.Controls.Label LBMTBFDays;
        protected Welririx.UI.Web.Controls.Label LBFailures;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
        protected Welririx.UI.Web.Controls.Button button1;
        protected Welririx.UI.Web.Controls.Button button2;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            // Handlers must be wired before the base initialization runs so that Page_Load is
            // attached for the Load event.
            base.OnInit(e);
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
