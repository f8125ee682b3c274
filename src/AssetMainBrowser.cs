/*
 * This is the code-behind for the asset browser page. It declares protected fields for the
 * controls the page lays out, including a navigation bar, a splitter, an information tree, and
 * search group boxes with edit boxes and date ranges. Two read-only properties let other code
 * reach the splitter and the tree. Page_Load is wired to the Load event during initialization and
 * currently does nothing.
 */
namespace Welririx.AssetManagement
{
	using System;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Welririx.UI.Web.Controls;
	using Welririx.Core;
	using Welririx.Security.Authentication;

	/// <summary>
	///		Summary description for AssetMainBrowser.
	/// </summary>
	public class AssetMainBrowser : Welririx.UI.Web.Controls.Page
	{
		/// <summary>
		/// Each protected field's name should match a control ID in the page markup, because
		/// ASP.NET binds these fields by name.
		/// </summary>
		protected Welririx.UI.Web.Controls.UserControlContainer informationContainer;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.DropDownItem emptyItem;
		protected Welririx.UI.Web.Controls.Splitter Splitter1;
		protected Welririx.UI.Web.Controls.GroupBox gbAssetSearch;
		protected Welririx.UI.Web.Controls.Tree InfoTree;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox3;
		protected Welririx.UI.Web.Controls.AssetControl ACAssetParam;
		protected Welririx.UI.Web.Controls.EditBox ebArea;
		protected Welririx.UI.Web.Controls.EditBox ebDescription;
		protected Welririx.UI.Web.Controls.EditBox ebSubArea;
		protected Welririx.UI.Web.Controls.EditBox ebDistrict;
		protected Welririx.UI.Web.Controls.EditBox ebLocation;
		protected Welririx.UI.Web.Controls.Label lblAddress;
		protected Welririx.UI.Web.Controls.UserControlContainer AddressSearchControl;
		protected Welririx.UI.Web.Controls.GroupBox gbWorkOrderDates;
		protected Welririx.UI.Web.Controls.SearchRange SRCompDate;
		protected Welririx.UI.Web.Controls.Button button1;
		protected Welririx.UI.Web.Controls.CheckBox cbViewWO;
		protected Welririx.UI.Web.Controls.CheckBox cbViewCosts;
		protected Welririx.UI.Web.Controls.SearchRange SRCostDate;
		protected Welririx.UI.Web.Controls.GroupBox gbCosts;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		protected Welririx.UI.Web.Controls.DropDownBox ddbAssetStatus;

		/// <summary>
		/// Returns Splitter1 and InfoTree under public names so code outside the page can reach
		/// them.
		/// </summary>
		public Splitter theSplitter{get{return Splitter1;}}
		public Tree Items{get{return InfoTree;}} 

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the Load handler is attached before the
		/// page reaches its Load stage.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		#region Web Form Designer generated code
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
