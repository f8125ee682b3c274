using System;
using Welririx.Core;
using Welririx.Core.Formatting;
using Welririx.Core.Resources;
using Welririx.UI.Web.Controls;
using Welririx.Core.Security;
using Welririx.Core.Localization;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetConditionIndexSetup.
	/// </summary>
	public class AssetConditionIndexSetup : Welririx.UI.Web.Controls.Page
	{
        protected Welririx.UI.Web.Controls.GridColumn gridEventHandler;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
        protected Welririx.UI.Web.Controls.Button button1;
        protected Welririx.UI.Web.Controls.Button button2;
        protected Welririx.UI.Web.Controls.GridColumn gcCalcOrder;
        protected Welririx.UI.Web.Controls.Grid condIndexGrid;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Localize Page Title
			string pageTitle = "";
			// An Asset component is created only as the context for looking up the localized tab
			// title.
			IAsset asset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser) as IAsset;
			// pageTitle starts empty and is filled by reference from the string table.
			ServerApplication.Strings.LoadLocalString(ref pageTitle, asset, "AssetConditionIndexSetup_TabTitle", null);
			this.HeaderTitle = pageTitle;
		}

		/// <summary>
		/// Registers Page_Load before the base init so the title is set on load.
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
