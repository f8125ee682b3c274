namespace Welririx.AssetManagement
{
	using System;
	using System.Web;
	using Welririx.Core;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web.Events;

	/// <summary>
	/// User control holding the lookup markup; the applet finds controls such as NavBar, btnSelect
	/// and gAssetSegmentDefn by these IDs, so renaming a field or control breaks those lookups
	/// silently.
	/// </summary>
	public class AssetSegmentDefinitionLookup : System.Web.UI.UserControl	{
		protected Welririx.UI.Web.Controls.SearchGridLayout sglAssetSegmentDefn;
		protected Welririx.UI.Web.Controls.EditBox EBName;
		protected Welririx.UI.Web.Controls.EditBox EBDesc;
		protected Welririx.UI.Web.Controls.Grid gAssetSegmentDefn;
		protected Welririx.UI.Web.Controls.GridColumn gcAssetSegmentDefnKey;
		protected Welririx.UI.Web.Controls.GridColumn gcName;
		protected Welririx.UI.Web.Controls.GridColumn gcDesc;
		protected Welririx.UI.Web.Controls.NavigationBar NavBar;
		protected Welririx.UI.Web.Controls.Button btnSelect;
		protected Welririx.UI.Web.Controls.Button btnSearch;
		protected Welririx.UI.Web.Controls.Button btnPrint;
		protected Welririx.UI.Web.Controls.Button btnSpace;
		protected Welririx.UI.Web.Controls.Button btnClear;
		protected Welririx.UI.Web.Controls.Button btnClose;
		
		#region ASP.NET Web Form Designer generated code

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Handler wiring has to happen before base.OnInit so Page_Load is subscribed before Load
		/// fires.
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
