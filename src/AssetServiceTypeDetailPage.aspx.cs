using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using TabControl = Welririx.UI.Web.Controls.TabControl;
using Welririx.Core.Lists;
using Welririx.Core.Business;
using Welririx.Security.Authentication;
using Welririx.Core;
using Welririx.Common.Utilities;
using System.Data.SqlClient;


namespace Welririx.AssetManagement
{
	/// <summary>
	/// Detail page for a service type.
	/// </summary>
    public class AssetServiceTypeDetailPage : Welririx.UI.Web.Controls.Page
	{
		#region Applet Controls

		/// <summary>
		/// Field names must match the control IDs in the page markup, or these fields stay null.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebDescription;
		protected Welririx.UI.Web.Controls.EditBox ClassName;
		protected Welririx.UI.Web.Controls.EditBox ebEffectiveDate;
		protected Welririx.UI.Web.Controls.EditBox ebExpireDate;

		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.Button saveButton;
		protected Welririx.UI.Web.Controls.Button button2;
		protected Welririx.UI.Web.Controls.Button closeButton;
		protected Welririx.UI.Web.Controls.GroupBox DetailGroupBox;
		#endregion

        /// <summary>
        /// Left empty; all loading and saving for this page is done by the applet, not here.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
		{
		}


        #region Web Form Designer generated code

        /// <summary>
        /// The Load handler is wired up here, before base.OnInit, so Page_Load is attached in time
        /// for the Load stage.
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
