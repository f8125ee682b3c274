namespace Welririx.AssetManagement
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.Core.ServerApplication;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
	using Welririx.Core.Web;
    using Welririx.Core.Business.Constants;

	/// <summary>
	/// Page for creating an asset segment definition; it exposes the length edit box and the
	/// unit-of-measure dropdown through public properties.
	/// </summary>
	public class AssetSegmentDefinitionCreate : Page
	{
		protected NavigationBar        NavBar;
		protected Button               btnSave;
		protected Button               btnSpace;
		protected Button               btnClose;
		protected GroupArea            gaAssetSegmentDefn;
		protected EditBox              EBName;
		protected EditBox              EBDescription;
		protected EditBox              EBLength;
		protected DropDownBox          ddbUOM;
		protected Grid                 gCritieria;
		protected GridColumn           gcAssetType;
		protected GridColumn           gcUnitType;
		protected GridColumn           gcFeatureType;
		protected GridColumn           gcFeature;
		protected GridColumn           gcDefnCriteriaKey;
		
		/// <summary>
		///		Page_Load event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, EventArgs e) {
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so that HeaderTitle and the Load handler are
		/// set before base initialisation.
		/// </summary>
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {    
			HeaderTitle = "Create Asset Segment Definition";
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Exposes the protected length box so other code can read or set the segment length.
		/// </summary>
		public EditBox RWLenEdBox
		{
			get
			{
				return this.EBLength;
			}
		}

		/// <summary>
		/// Exposes the unit-of-measure dropdown that goes with the length box.
		/// </summary>
		public DropDownBox UOMbox
		{
			get
			{
				return this.ddbUOM;
			}
		}
	}
}
