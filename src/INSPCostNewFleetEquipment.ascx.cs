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
    /// User control for fleet equipment cost lines. Each protected field is bound by ID to the
    /// control of the same name in the markup. A field with no matching control stays null and only
    /// fails when it is used.
    /// </summary>
    public class INSPCostNewFleetEquipment : System.Web.UI.UserControl
    {
		/// <summary>
		/// These fields keep the short eb prefix used in the markup IDs. Changing the prefix here
		/// alone breaks the binding.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebEquipment;
		protected Welririx.UI.Web.Controls.EditBox editBoxOperator;
		protected Welririx.UI.Web.Controls.EditBox editBoxQuantityUsed;
		/// <summary>
		/// Unlike the plant equipment control, this one has a total usage box and no total cost
		/// box. The markup must declare matching IDs.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox editBoxTotalUsage;
		protected Welririx.UI.Web.Controls.EditBox editBoxComments;
		protected Welririx.UI.Web.Controls.EditBox ebRate;
		protected Welririx.UI.Web.Controls.EditBox editboxWorkFrom;
		protected Welririx.UI.Web.Controls.EditBox editboxWorkTo;
		protected Welririx.UI.Web.Controls.EditBox editboxChargeFrom;
		protected Welririx.UI.Web.Controls.EditBox editboxChargeTo;
		protected Welririx.UI.Web.Controls.Button buttonAddSelected;
		protected Welririx.UI.Web.Controls.Label textButtonAddSelected;
		protected Welririx.UI.Web.Controls.GroupBox groupCostFleetEq1;
		protected Welririx.UI.Web.Controls.Grid gridFleetEqUsage;
		protected Welririx.UI.Web.Controls.Label lblSourceBudgetNum;
		protected Welririx.UI.Web.Controls.UserControlContainer uccSourceBudgetNum;
		protected Welririx.UI.Web.Controls.Label lblDestBudgetNum;
		protected Welririx.UI.Web.Controls.UserControlContainer uccDestBudgetNum;
		protected Welririx.UI.Web.Controls.GroupBox groupCostFleetEq2;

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
            // The handler wiring in InitializeComponent happens before base.OnInit, so it is in
            // place for the whole page life cycle that follows.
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
