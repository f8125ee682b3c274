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
    /// User control for plant equipment type cost lines. Each protected field binds by ID to a
    /// control in this control's own markup. A field whose ID has no matching control in that
    /// markup stays null.
    /// </summary>
    public class INSPCostNewPlantEquipmentType : System.Web.UI.UserControl
    {        
		protected Welririx.UI.Web.Controls.EditBox editBoxOperator;
		protected Welririx.UI.Web.Controls.EditBox editBoxEquipmentType;
		protected Welririx.UI.Web.Controls.EditBox editBoxQuantityUsed;
		protected Welririx.UI.Web.Controls.EditBox editBoxComments;
		protected Welririx.UI.Web.Controls.EditBox ebRate;
		protected Welririx.UI.Web.Controls.EditBox editboxWorkFrom;
		protected Welririx.UI.Web.Controls.EditBox editboxWorkTo;
		protected Welririx.UI.Web.Controls.EditBox editboxChargeFrom;
		protected Welririx.UI.Web.Controls.EditBox editboxChargeTo;
		protected Welririx.UI.Web.Controls.Button buttonAddSelected;
		protected Welririx.UI.Web.Controls.Label textButtonAddSelected;
		protected Welririx.UI.Web.Controls.GroupBox groupCostPlantEqType1;
		protected Welririx.UI.Web.Controls.Grid gridPlantEqTypeUsage;
		protected Welririx.UI.Web.Controls.Label lblSourceBudgetNum;
		protected Welririx.UI.Web.Controls.UserControlContainer uccSourceBudgetNum;
		protected Welririx.UI.Web.Controls.Label lblDestBudgetNum;
		protected Welririx.UI.Web.Controls.UserControlContainer uccDestBudgetNum;
		/// <summary>
		/// These fields use the same IDs as the plant equipment control. IDs only need to be unique
		/// within one control's markup, so the names do not clash across the two classes.
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupBox groupCostPlantEq1;
		protected Welririx.UI.Web.Controls.Grid gridPlantEqUsage;
		/// <summary>
		/// This control declares two pairs of group boxes, Eq and EqType. Each field binds only if
		/// the markup has a control with that exact ID.
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupBox groupCostPlantEq2;
		protected Welririx.UI.Web.Controls.GroupBox groupCostPlantEqType2;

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
            // InitializeComponent runs before base.OnInit so the Load handler exists before the
            // base class Init work.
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
