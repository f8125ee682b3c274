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
    /// User control for plant equipment cost lines, with both an equipment and an equipment type
    /// field. Each protected field is matched by ID to a control in the markup and stays null if no
    /// such control exists.
    /// </summary>
    public class INSPCostNewPlantEquipment : System.Web.UI.UserControl
    {
		protected Welririx.UI.Web.Controls.EditBox ebEquipment;
		protected Welririx.UI.Web.Controls.EditBox editBoxOperator;
		protected Welririx.UI.Web.Controls.EditBox editBoxQuantityUsed;
		/// <summary>
		/// This control carries a total cost box where the fleet equipment control carries total
		/// usage. The markup IDs differ to match.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox editBoxTotalCost;
		protected Welririx.UI.Web.Controls.EditBox editBoxComments;
		protected Welririx.UI.Web.Controls.EditBox ebRate;
		protected Welririx.UI.Web.Controls.EditBox editboxWorkFrom;
		protected Welririx.UI.Web.Controls.EditBox editboxWorkTo;
		protected Welririx.UI.Web.Controls.EditBox editboxChargeFrom;
		protected Welririx.UI.Web.Controls.EditBox editboxChargeTo;
		protected Welririx.UI.Web.Controls.Button buttonAddSelected;
		protected Welririx.UI.Web.Controls.Label textButtonAddSelected;
		protected Welririx.UI.Web.Controls.GroupBox groupCostPlantEq1;
		protected Welririx.UI.Web.Controls.Grid gridPlantEqUsage;
		protected Welririx.UI.Web.Controls.Label lblSourceBudgetNum;
		protected Welririx.UI.Web.Controls.UserControlContainer uccSourceBudgetNum;
		protected Welririx.UI.Web.Controls.Label lblDestBudgetNum;
		protected Welririx.UI.Web.Controls.UserControlContainer uccDestBudgetNum;
		/// <summary>
		/// This field is declared after the budget controls. Declaration order has no effect on
		/// binding; only the ID has to match.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox editBoxEquipmentType;
		protected Welririx.UI.Web.Controls.GroupBox groupCostPlantEq2;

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
            // The Load handler is wired before base.OnInit hands control to the base class Init
            // processing.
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
