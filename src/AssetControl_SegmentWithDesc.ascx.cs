/*
 * Code-behind for the segment layout with description. It declares the two segment-ID edit boxes
 * and the description box, and during OnInit it wires an empty Page_Load handler before the base
 * initialisation runs.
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
    public abstract class AssetControl_SegmentWithDesc : System.Web.UI.UserControl
    {
        /// <summary>
        /// ASP.NET fills these fields only when their names match control IDs in the markup; they
        /// also match the non-manual names the segment applet lists.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox SearchEdit_ebSegmentID;
        protected Welririx.UI.Web.Controls.EditBox ebDesc;
        protected Welririx.UI.Web.Controls.EditBox SearchEdit_ebSegmentID2;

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
