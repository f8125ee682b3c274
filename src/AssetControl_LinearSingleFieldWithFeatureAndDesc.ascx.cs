namespace Welririx.AssetManagement
{
	using System;
	using Welririx.Core;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;

	/// <summary>
	/// Code-behind for a single-field search control with a feature drop-down and a description
	/// box; its fields bind by ID to the markup.
	/// </summary>
	public abstract class AssetControl_LinearSingleFieldWithFeatureAndDesc : System.Web.UI.UserControl
	{
		protected Welririx.UI.Web.Controls.DropDownItem dropDownItem1;
		protected Welririx.UI.Web.Controls.DropDownItem dropDownItem2;
		protected Welririx.UI.Web.Controls.DropDownItem dropDownItem3;
		protected Welririx.UI.Web.Controls.DropDownItem dropDownItem4;
		protected Welririx.UI.Web.Controls.EditBox ebFeatureType;
		protected Welririx.UI.Web.Controls.EditBox ebFeatureValue;
		protected Welririx.UI.Web.Controls.DropDownBox ddbFeature;
		protected Welririx.UI.Web.Controls.EditBox ebDesc;
		/// <summary>
		/// The SearchEdit_ prefix may mark the box as search input for the applet, so keep the
		/// name.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_ebID;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent wires Page_Load and runs before base.OnInit so the handler is in
		/// place first.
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
