#region Using directives

using System;
using System.ComponentModel;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Fundamentals;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

#endregion Using directives

namespace Welririx.AssetManagement
{
    /// <summary>
    ///		Page for creating an asset group.
    /// </summary>
    public class CreateAssetGroupPage : Welririx.UI.Web.Controls.Page
    {
        /// <summary>
        /// These controls are bound from the page markup, so field names must match the control IDs
        /// there.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebAssetGroupID;
        protected Welririx.UI.Web.Controls.EditBox ebDescription;
        protected Welririx.UI.Web.Controls.GridColumn gcAssetID;
        protected Welririx.UI.Web.Controls.GridColumn gcAssetType;
        protected Welririx.UI.Web.Controls.GridColumn gcDescription;
        protected Welririx.UI.Web.Controls.Grid gridAssets;
        protected Welririx.UI.Web.Controls.MapDrawer MapDrawer1;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;

        #region Web Vars & Methods 

        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        #region Web Form Designer generated code

        /// <summary>
        /// InitializeComponent must run before base.OnInit so that Page_Load is subscribed before
        /// the base init.
        /// </summary>
        override protected void OnInit(System.EventArgs e)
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

        #endregion
    }
}
