/*
 * Code-behind for the single-field layout with description. It declares three edit boxes and,
 * during OnInit, hooks an empty load handler before the base initialisation runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Welririx.AssetManagement
{
    public abstract class AssetControl_SingleFieldWithDesc : System.Web.UI.UserControl
    {
        protected Welririx.UI.Web.Controls.EditBox EditBox1;
        /// <summary>
        /// ebDesc and SearchEdit_ebID match the non-manual names the building and linear applets
        /// list for their description layouts; ASP.NET binds each one by control ID.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebDesc;
        protected Welririx.UI.Web.Controls.EditBox SearchEdit_ebID;

        private void Page_Load(object sender, System.EventArgs e)
        {
            
        }

        #region Web Form Designer generated code
        override protected void OnInit(System.EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
