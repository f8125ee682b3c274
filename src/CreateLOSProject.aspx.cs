/*
 * Code-behind for the view that CreateLOSProjectApplet.InitView sets. It declares three edit
 * boxes, a navigation bar and two buttons as fields so the page markup's controls bind to them.
 * During initialization it attaches an empty Page_Load handler.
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
    public class CreateLOSProject : Welririx.UI.Web.Controls.Page
    {
        protected Welririx.UI.Web.Controls.EditBox EditBox1;
        protected Welririx.UI.Web.Controls.EditBox EditBox2;
        protected Welririx.UI.Web.Controls.EditBox EditBox3;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
        protected Welririx.UI.Web.Controls.Button button1;
        protected Welririx.UI.Web.Controls.Button button2;

        private void Page_Load(object sender, EventArgs e)
        {

        }

        protected override void OnInit(EventArgs e)
        {

            // InitializeComponent runs before base.OnInit, so the Load handler is attached before
            // the base page finishes initializing.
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
