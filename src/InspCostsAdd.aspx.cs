namespace Welririx.AssetManagement
{
    using System;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using Welririx.Data;
    using Welririx.Environment.Database;
    using Welririx.Environment.Logging;
    using Welririx.Environment.QuerySpec;
    using Welririx.Search;
    using Welririx.Foundation.Specification;
    using Welririx.Encryption;
    using Welririx.Utility;
    using Welririx.UI.Web;
    using Welririx.UI.Web.DataGridHelper;
    using Welririx.UI.Web.BusinessRuleValidator;
    using Welririx.UI.Web.ExportHelper;
    using Welririx.UI.Web.GridHelper;
    using Welririx.UI.Web.Controls;

    using AST = Welririx.AssetManagement;
    using History = Welririx.Objects.History;
    using Res = Welririx.Common.Resource;
    using CMT = Welririx.CommonObjects;
    using COM = Welririx.Common;
    using USR = Welririx.Common.UserObjects;


    /// <summary>
    /// Page where the user picks a cost type and an activity. It derives from the Welririx Page
    /// class. The protected fields bind by ID to the controls in the page markup.
    /// </summary>
    public class InspCostsAdd : Welririx.UI.Web.Controls.Page
    {
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.DropDownBox DropDownBoxCostType;
		protected Welririx.UI.Web.Controls.GroupBox gbSelection;
		protected Welririx.UI.Web.Controls.Tree treeActivities;
		/// <summary>
		/// The container hosts a child control. Its ID in the markup must stay
		/// UserControlContainer1.
		/// </summary>
		protected Welririx.UI.Web.Controls.UserControlContainer UserControlContainer1;

		/// <summary>
		/// Wired to Load in InitializeComponent. Without that wiring this handler is never called.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
        {
           
        }

		/// <summary>
        /// Initializes the Web Controls Page
        /// </summary>
        /// <param name="e">EventArgs that contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            // The Load handler is attached before the base page Init runs.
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
