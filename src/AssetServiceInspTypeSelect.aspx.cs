using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Script.Serialization;
using System.Data.SqlClient;

using Welririx.Core;
using Welririx.Security.Authentication;
using Welririx.Security.Authorisation;
using Welririx.Common.Utilities;
using Welririx.Common;
using Welririx.Common.Diagnostics;
using Welririx.Core.Interfaces;
using Welririx.Core.Business;
using Welririx.Utilities;
using Welririx.Utilities.XMLObj;
using Welririx.UI.OuterApplets;
using Welririx.UI.Controls;
using Welririx.Common.Constants;
using Welririx.UI.Web;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Page for selecting a service inspection type.
    /// </summary>
    public class AssetServiceInspTypeSelect : Welririx.UI.Web.Controls.Page
    {
           /// <summary>
           /// Control fields are bound by name to the markup; renaming one without the markup
           /// leaves it null at run time.
           /// </summary>
           protected Welririx.UI.Web.Controls.Splitter Splitter1;
          protected Welririx.UI.Web.Controls.Tree ServiceTree;
          protected Welririx.UI.Web.Controls.GroupBox GroupBox2;
          protected Welririx.UI.Web.Controls.GroupBox GroupBox3;

        protected Welririx.UI.Web.Controls.HTMLComments HTMLComments1;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
        protected Welririx.UI.Web.Controls.GroupBox GroupBox1;

        
        /// <summary>
        /// Runs on every request, postbacks included, so the header title is set each time and
        /// never depends on view state.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {

            HeaderTitle = "Service Inspection";			


        }

        #region Web Form Designer generated code

        /// <summary>
        /// InitializeComponent must run before base.OnInit so the Load handler is attached before
        /// the page lifecycle reaches Load.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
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

        #endregion
    }
}
