namespace Welririx.AssetManagement
{
    using System;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    
    using AST=Welririx.AssetManagement;
    using CMT=Welririx.CommonObjects;

    using Welririx.Data;
    using Welririx.Environment.Database;
    using Welririx.Environment.Logging;
    using Welririx.Environment.QuerySpec;
    using Welririx.Search;
    using Welririx.Foundation.Specification;
    using Welririx.Encryption;
    using Welririx.Utility;
    using Welririx.UI.Web;
    using Welririx.UI.Web.BusinessRuleValidator;
    using Welririx.UI.Web.Controls;
    using Welririx.UI.Web.GridHelper;
    using Welririx.UI.Web.GridHelper.Attributes;
    using Welririx.UI.Web.GridHelper.Util;
    using Welririx.AM.DataAccess;
    using Welririx.AM.BusinessComponent;

    /// <summary>
    /// User control for job classification cost lines, entered as hours worked under a pay type.
    /// Each protected field binds by ID to a control of the same name in the markup.
    /// </summary>
    public class INSPCostNewJobClass : System.Web.UI.UserControl
    {
		protected Welririx.UI.Web.Controls.EditBox editboxJobClassification;
		protected Welririx.UI.Web.Controls.EditBox editboxHoursWorked;
		protected Welririx.UI.Web.Controls.EditBox editboxComments;
		protected Welririx.UI.Web.Controls.EditBox editboxPayType;
		protected Welririx.UI.Web.Controls.EditBox ebRate;
		protected Welririx.UI.Web.Controls.EditBox editboxWorkFrom;
		protected Welririx.UI.Web.Controls.EditBox editboxWorkTo;
		protected Welririx.UI.Web.Controls.EditBox editboxChargeFrom;
		protected Welririx.UI.Web.Controls.EditBox editboxChargeTo;
		protected Welririx.UI.Web.Controls.Button buttonAddSelected;
		protected Welririx.UI.Web.Controls.Label textButtonAddSelected;
		/// <summary>
		/// These group box IDs start with an upper-case letter, unlike most other cost controls.
		/// The field names must match the markup exactly, including case.
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupBox GroupBoxJobClass1;
		protected Welririx.UI.Web.Controls.Grid gridJobClassUsage;
		protected Welririx.UI.Web.Controls.Label lblSourceBudgetNum;
		protected Welririx.UI.Web.Controls.UserControlContainer uccSourceBudgetNum;
		protected Welririx.UI.Web.Controls.Label lblDestBudgetNum;
		protected Welririx.UI.Web.Controls.UserControlContainer uccDestBudgetNum;
		protected Welririx.UI.Web.Controls.GroupBox GroupBoxJobClass2;

		/// <summary>
        /// Page Load event handler
        /// </summary>
        /// <param name="sender">object that sent the event</param>
        /// <param name="e">EventArgs that contains the event handler information</param>
        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Initializes the Web Control Page
        /// </summary>
        /// <param name="e">EventArgs that contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            // InitializeComponent adds the Load handler before the base class runs its own Init.
            // Moving the call after base.OnInit keeps Load working but changes the order relative
            // to Init handlers.
            base.OnInit(e);
        }
        		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
