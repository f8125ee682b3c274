namespace Welririx.ResourcesManager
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
    
    using History = Welririx.Objects.History;
    using Res=Welririx.Common.Resource;
    using CMT=Welririx.CommonObjects;
    using USR=Welririx.Common.UserObjects;

    using Welririx.UI.Web;
    using Welririx.UI.Web.Controls;
    using Welririx.UI.Web.BusinessRuleValidator;
    using Welririx.UI.Web.GridHelper;

    /// <summary>
    /// Page for employee schedules. It sits in the ResourcesManager namespace and derives from the
    /// Welririx Page class rather than UserControl, so the Page base class is in effect here. The
    /// markup's Inherits attribute must name this namespace.
    /// </summary>
    public class INSPCostNewSchedules : Welririx.UI.Web.Controls.Page
    {
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		/// <summary>
		/// The employee ID box and the navigation bar bind by ID to controls in the page markup.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebEmployeeID;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;

		/// <summary>
        /// Page_Load Event Handler
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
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
            // The handler is wired first, then the base page runs its Init.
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
