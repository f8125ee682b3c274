/*
 * Code-behind for an inspection index lookup page. It declares a results grid with index name and
 * description columns, an index name edit box, four buttons and a navigation bar as fields so the
 * page markup's controls bind to them. OnInit attaches an empty Page_Load handler before the base
 * initialization runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public class InspectionIndexLookup : Welririx.UI.Web.Controls.Page
    {
        protected Welririx.UI.Web.Controls.Grid gdResults;
        protected Welririx.UI.Web.Controls.Button button1;
        protected Welririx.UI.Web.Controls.Button button2;
        protected Welririx.UI.Web.Controls.Button button3;
        protected Welririx.UI.Web.Controls.Button button4;
        protected Welririx.UI.Web.Controls.GridColumn gcIndexName;
        protected Welririx.UI.Web.Controls.GridColumn gcDesc;
        protected Welririx.UI.Web.Controls.EditBox ebIndexName;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;

        private void Page_Load(object sender, EventArgs e)
        {

        }

        protected override void OnInit(EventArgs e)
        {

            // InitializeComponent must run before base.OnInit for the Load handler to be in place
            // during the base page's own initialization.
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
    }
}
