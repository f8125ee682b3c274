#region

using System;
using System.Web;
using System.Web.SessionState;

using Welririx.AddressManagement;
using Welririx.Common;
using Welririx.Core;
using Welririx.Core.Configuration;
using Welririx.DBHelper;
using Welririx.ExceptionHandling;
using Welririx.Security;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

using Welririx.Core.Business;
#endregion

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Page asking the user to confirm the expiry of an asset.
    /// </summary>
    public class AssetExpireConfirm : Welririx.UI.Web.Controls.Page
    {
        /// <summary>
        /// The expired date and expired by boxes are bound by ID to the controls in the .aspx
        /// markup.
        /// </summary>
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
        protected Welririx.UI.Web.Controls.EditBox ebExpiredDate;
        protected Welririx.UI.Web.Controls.EditBox ebExpiredBy;
        protected Welririx.UI.Web.Controls.Label lbInsp;
        protected Welririx.UI.Web.Controls.Label lbWO;
        protected Welririx.UI.Web.Controls.GroupBox GroupBox1;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        /// <summary>
        /// The Load handler is registered before base initialization runs.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// This handler is empty, so whatever fills the expiry fields lies outside this page class.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
