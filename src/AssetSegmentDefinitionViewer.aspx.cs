/*
 * Backs the asset segment definition viewer page, declaring fields for name, description, length,
 * unit of measure, and a criteria grid. The only code beyond wiring sets the header title and
 * exposes the length edit box and UOM drop-down through read-only properties.
 */
namespace Welririx.AssetManagement {
	using System;
	using System.ComponentModel;
	using System.Web;
	using Welririx.UI.Web.Controls;

	public class AssetSegmentDefinitionViewer : Welririx.UI.Web.Controls.InfoViewerPage {
		protected Welririx.UI.Web.Controls.NavigationBar NavBar;
		protected Welririx.UI.Web.Controls.Button btnSave;
		protected Welririx.UI.Web.Controls.Button btnSpace;
		protected Welririx.UI.Web.Controls.Button btnClose;
		protected Welririx.UI.Web.Controls.GroupArea gaAssetSegmentDefn;
		protected Welririx.UI.Web.Controls.EditBox EBName;
		protected Welririx.UI.Web.Controls.EditBox EBDescription;
		protected Welririx.UI.Web.Controls.EditBox EBLength;
		protected Welririx.UI.Web.Controls.DropDownBox ddbUOM;
		/// <summary>
		/// Lists the definition's criteria rows, with gcDefnCriteriaKey holding each row's key.
		/// </summary>
		protected Welririx.UI.Web.Controls.Grid gCritieria;
		protected Welririx.UI.Web.Controls.GridColumn gcAssetType;
		protected Welririx.UI.Web.Controls.GridColumn gcUnitType;
		protected Welririx.UI.Web.Controls.GridColumn gcFeatureType;
		protected Welririx.UI.Web.Controls.GridColumn gcFeature;
		protected Welririx.UI.Web.Controls.GridColumn gcDefnCriteriaKey;

		#region ASP.NET Web Form Designer generated code

		protected void Page_Load(object sender, System.EventArgs e){

		}

        /// <summary>
        /// InitializeComponent runs first so the header title and Load handler are set before
        /// base.OnInit.
        /// </summary>
        override protected void OnInit(System.EventArgs e){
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
			this.HeaderTitle = "Asset Segment Definition";
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Returns the live control rather than its value, so callers can read or change the length
		/// box directly.
		/// </summary>
		public EditBox RWLenEdBox {
			get {
				return EBLength;
			}
		}

		/// <summary>
		/// Same pattern as RWLenEdBox: callers get the actual drop-down and can alter its items or
		/// selection.
		/// </summary>
		public DropDownBox UOMbox {
			get {
				return ddbUOM;
			}
		}
	}	
}
