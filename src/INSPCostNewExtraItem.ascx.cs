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
    /// User control for entering extra-item cost lines. Each protected field is filled by ASP.NET
    /// from the control in this control's markup whose ID matches the field name. Renaming a field
    /// or an ID on one side only leaves the field null at run time. Nothing in this file sets or
    /// reads the controls.
    /// </summary>
    public class INSPCostNewExtraItem : System.Web.UI.UserControl
    {
		/// <summary>
		/// The fields must stay protected or public. The class generated from the markup derives
		/// from this one and assigns them, so a private field would never be set.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox editBoxExtraItem;
		protected Welririx.UI.Web.Controls.EditBox editBoxQuantityUsed;
		protected Welririx.UI.Web.Controls.EditBox editBoxComments;
		protected Welririx.UI.Web.Controls.EditBox editboxPayType;
		protected Welririx.UI.Web.Controls.EditBox ebRate;
		protected Welririx.UI.Web.Controls.EditBox editboxWorkFrom;
		protected Welririx.UI.Web.Controls.EditBox editboxWorkTo;
		protected Welririx.UI.Web.Controls.EditBox editboxChargeFrom;
		protected Welririx.UI.Web.Controls.EditBox editboxChargeTo;
		protected Welririx.UI.Web.Controls.Button buttonAddSelected;
		protected Welririx.UI.Web.Controls.GroupBox groupCostExtraItem1;
		protected Welririx.UI.Web.Controls.Grid gridExtraItemUsage;
		protected Welririx.UI.Web.Controls.Label textButtonAddSelected;
		/// <summary>
		/// The source and destination budget numbers each pair a label with a container that hosts
		/// another control.
		/// </summary>
		protected Welririx.UI.Web.Controls.Label lblSourceBudgetNum;
		protected Welririx.UI.Web.Controls.UserControlContainer uccSourceBudgetNum;
		protected Welririx.UI.Web.Controls.Label lblDestBudgetNum;
		protected Welririx.UI.Web.Controls.UserControlContainer uccDestBudgetNum;
		protected Welririx.UI.Web.Controls.GroupBox groupCostExtraItem2;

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
            // InitializeComponent runs first, so the Load handler is attached before the base
            // class raises Init. Load fires later in the same request.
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
