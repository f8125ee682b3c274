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
	///	Code-Behind class for the PlantFluidStorage_Params Control.
	///	Description: PlantFluidStorage Paramater Control
	///</summary>
	public abstract class PlantFluidStorage_Params : System.Web.UI.UserControl
	{
	
		/// <summary>
		/// Field names must match the control IDs in the .ascx markup or the fields stay null.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_UnitID ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description	;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_StorageType ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		/// <summary>
		/// Label1 and SearchRange_1 are declared but not touched in this class; only the markup
		/// uses them.
		/// </summary>
		protected Welririx.UI.Web.Controls.Label Label1;
		protected Welririx.UI.Web.Controls.SearchRange SearchRange_1;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District		;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_ServiceStatus;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNo   		;
		protected Welririx.UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected Welririx.UI.Web.Controls.Label lblAddress;
		
		/// <summary>
		/// No load logic; the handler exists because InitializeComponent subscribes it to Load.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}

 
		/// <summary>
		/// InitializeComponent is called before base.OnInit so the Load subscription exists before
		/// Init completes.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// 
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Keep this call: it raises Init for this control's subscribers.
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
