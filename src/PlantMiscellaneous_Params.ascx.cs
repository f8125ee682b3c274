namespace Welririx.AssetManagement
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.ComponentModel;

	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
	using Welririx.Utility;
	
	///<summary>
	///	Code-Behind class for the PlantMiscellaneous_Params Control.
	///	Description: PlantMiscellaneous Paramater Control
	///</summary>
	public abstract class PlantMiscellaneous_Params : System.Web.UI.UserControl
	{
	
		/// <summary>
		/// These fields are filled from controls with the same IDs in the .ascx markup; a name
		/// mismatch leaves the field null.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_UnitID ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description	;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MiscType ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.Label Label1;
		/// <summary>
		/// SearchRange_1 and Label1 are only declared here; any behaviour they have comes from the
		/// markup and their own types.
		/// </summary>
		protected Welririx.UI.Web.Controls.SearchRange SearchRange_1;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Ownership		;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District		;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNo   		;
		protected Welririx.UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected Welririx.UI.Web.Controls.Label lblAddress;
		
		/// <summary>
		/// No work on load; the method exists only as the Load subscriber set up in
		/// InitializeComponent.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}

 
		/// <summary>
		/// InitializeComponent precedes base.OnInit so Load is wired before Init finishes.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// 
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Removing this call would stop the Init event from reaching subscribers.
			base.OnInit(e);
		}
		
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		///		<summary>
		///</summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}

	
	}	
}
