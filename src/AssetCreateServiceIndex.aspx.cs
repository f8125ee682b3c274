/*
 * Web page code-behind that declares its grid, buttons, navigation bar, edit box, asset control
 * and group box, and attaches an empty Page_Load during initialization; it adds no logic of its
 * own beyond that.
 */
namespace Welririx.AssetManagement
{
    using System;

    public partial class AssetCreateServiceIndex : Welririx.UI.Web.Controls.Page
    {
        /// <summary>
        /// These protected fields match control IDs in the page markup, so ASP.NET assigns them
        /// when it builds the page.
        /// </summary>
        protected Welririx.UI.Web.Controls.Grid GridIndexes;
        protected Welririx.UI.Web.Controls.GridColumn gridIndexKey;
        protected Welririx.UI.Web.Controls.GridColumn gridIndexType;
        protected Welririx.UI.Web.Controls.GridColumn gridRating;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
        protected Welririx.UI.Web.Controls.Button save3Button;
        protected Welririx.UI.Web.Controls.Button button2;
        protected Welririx.UI.Web.Controls.Button cancel3Button;
        protected Welririx.UI.Web.Controls.Button previous3Button;
        protected Welririx.UI.Web.Controls.GridColumn gridOrder;
        protected Welririx.UI.Web.Controls.TextButton tbInspKey;
        protected Welririx.UI.Web.Controls.EditBox EditBox1;
        protected Welririx.UI.Web.Controls.AssetControl ACAsset;
        protected Welririx.UI.Web.Controls.GroupBox GroupBox1;

        /// <summary>
        /// Runs on every request but does nothing.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the Load handler is attached before
            // the Init stage completes.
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
