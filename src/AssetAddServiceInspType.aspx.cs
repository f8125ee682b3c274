using System;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Summary description for AssetAddServiceInspType.
    /// </summary>
    public partial class AssetAddServiceInspType : Welririx.UI.Web.Controls.Page
    {
        protected Welririx.UI.Web.Controls.EditBox inspType;
        protected Welririx.UI.Web.Controls.EditBox description;
        protected Welririx.UI.Web.Controls.EditBox expireDate;
        protected Welririx.UI.Web.Controls.GroupBox servInspTypeDetailGroupBox;
        protected Welririx.UI.Web.Controls.EditBox ebUnitOfWork;
        protected Welririx.UI.Web.Controls.HTMLComments htmlStdOpProc;

        /// <summary>
        /// Kept empty; the page does all its work through its controls.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before the base OnInit so the Load handler is attached before
        /// the page lifecycle continues.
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
