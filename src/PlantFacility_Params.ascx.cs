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
	///	Code-Behind class for the PlantFacility_Params Control.
	///	Description: PlantFacility Paramater Control
	///</summary>
	public abstract class PlantFacility_Params : System.Web.UI.UserControl
	{
	
		/// <summary>
		/// These protected fields are bound by ID to controls declared in the matching .ascx
		/// markup; renaming one without its markup ID leaves it null at run time.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_UnitID ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description	;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MiscType ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District		;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_ServiceStatus;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNo   		;
		protected Welririx.UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected Welririx.UI.Web.Controls.Label lblAddress;
		
		/// <summary>
		/// Empty handler wired to Load in InitializeComponent; removing it means removing that
		/// wiring too.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}

 
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the Load handler is attached before the
		/// base Init logic runs.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// 
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Calling base last still raises the Init event for this control and its subscribers.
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
