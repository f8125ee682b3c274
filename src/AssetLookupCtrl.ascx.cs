using System;
using Welririx.AssetManagement;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// This class is abstract, so it is used only as the base of the .ascx control; its fields are
    /// bound by control ID.
    /// </summary>
    public abstract class AssetLookupUC : System.Web.UI.UserControl
    {
        protected Welririx.UI.Web.Controls.UserControlContainer uccSearchGrid;
        protected Welririx.UI.Web.Controls.UserControlContainer uccSearchParams;
        protected Welririx.UI.Web.Controls.DropDownBox ddbAssetType;
        protected Welririx.UI.Web.Controls.SearchGridLayout LookupAssets;

        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Handlers are attached before base.OnInit, so Page_Load is already subscribed when Load
        /// fires.
        /// </summary>
        override protected void OnInit(EventArgs e)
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
