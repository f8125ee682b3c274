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
	///	Code-Behind class for the RailSignal_Params Control.
	///	Description: RailSignal Paramater Control
	///</summary>
	public abstract class RailSignal_Params : System.Web.UI.UserControl
	{
	
		/// <summary>
		/// These fields bind by ID to controls in the .ascx markup; a name mismatch leaves the
		/// field null.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SignalID ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description	;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_UnitType ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District		;
		/// <summary>
		/// This panel has no SearchRange; SearchEdit_CabinetConstruction is the only field not
		/// found in the sibling panels.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_CabinetConstruction   		;		
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNo   		;		
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
		protected Welririx.UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected Welririx.UI.Web.Controls.Label lblAddress;
		
		/// <summary>
		/// Empty Load handler; it is subscribed in InitializeComponent, so delete both together or
		/// neither.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}

 
		/// <summary>
		/// Wiring in InitializeComponent happens before base.OnInit.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// 
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// base.OnInit raises the Init event and must stay.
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
