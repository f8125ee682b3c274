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
	///	Code-Behind class for the RailCrossing_Params Control.
	///	Description: RailCrossing Paramater Control
	///</summary>
	public abstract class RailCrossing_Params : System.Web.UI.UserControl
	{
	
		/// <summary>
		/// Field names must equal the control IDs in the .ascx markup, otherwise the fields are
		/// null.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_AppID ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description	;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_AppType ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.Label Label1;
		/// <summary>
		/// SearchRange_1 and Label1 are declared only so the markup controls can be reached from
		/// code.
		/// </summary>
		protected Welririx.UI.Web.Controls.SearchRange SearchRange_1;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Ownership		;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District		;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNo   		;		
		protected Welririx.UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected Welririx.UI.Web.Controls.Label lblAddress;
		
		/// <summary>
		/// No load logic; kept as the target of the Load subscription in InitializeComponent.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}

 
		/// <summary>
		/// InitializeComponent runs first so the Load handler is attached before base Init logic.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// 
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Keep base.OnInit so Init subscribers are still notified.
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
