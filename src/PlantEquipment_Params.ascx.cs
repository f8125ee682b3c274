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
	///	Code-Behind class for the PlantEquipment_Params Control.
	///	Description: PlantEquipment Paramater Control
	///</summary>
	public abstract class PlantEquipment_Params : System.Web.UI.UserControl
	{
	
		/// <summary>
		/// Each field binds by ID to a control in the .ascx markup; renaming needs the markup
		/// changed too.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_UnitID ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description	;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MiscType ;
		/// <summary>
		/// ACSubunitOf is an AssetControl rather than an EditBox, so it is the one field here not
		/// sharing the EditBox API.
		/// </summary>
		protected Welririx.UI.Web.Controls.AssetControl ACSubunitOf ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District		;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_ServiceStatus;
		protected Welririx.UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected Welririx.UI.Web.Controls.Label lblAddress;
		
		/// <summary>
		/// Empty handler kept because InitializeComponent attaches it to Load.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}

 
		/// <summary>
		/// Handlers are wired by InitializeComponent before base.OnInit runs.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// 
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// base.OnInit must still be called so the Init event fires.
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
