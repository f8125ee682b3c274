/*
 * Code-behind for the single-field layout. It declares one ID edit box and hooks an empty load
 * handler during OnInit before the base initialisation runs.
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
    public abstract class AssetControl_SingleField : System.Web.UI.UserControl
    {
        /// <summary>
        /// Filled by ASP.NET only if the markup has a control with this ID; the name matches the
        /// non-manual ID entry in the applets' names lists.
        /// </summary>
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
