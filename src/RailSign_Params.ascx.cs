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
	///	Code-Behind class for the RailSign_Params Control.
	///	Description: RailSign Paramater Control
	///</summary>
	public abstract class RailSign_Params : System.Web.UI.UserControl
	{
	
		/// <summary>
		/// Fields bind by ID to controls in the .ascx markup; keep names and markup IDs matched or
		/// the field stays null.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SignID ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description	;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SignType ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area ;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District		;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_UnitType		;		
		/// <summary>
		/// SearchRange_1 sits among the edit boxes here and has no Label1 beside it, unlike most
		/// sibling panels; it is not used in this class.
		/// </summary>
		protected Welririx.UI.Web.Controls.SearchRange SearchRange_1;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNo   		;		
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Ownership;		
		/// <summary>
		/// Support, illumination and bulb fields are specific to this panel; no other panel shown
		/// declares them.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SupportID   		;		
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_IlluminationType   		;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_BulbType;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_ServiceStatus;
		protected Welririx.UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected Welririx.UI.Web.Controls.Label lblAddress;
		
		/// <summary>
		/// No load logic; the handler exists because InitializeComponent subscribes it to Load.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}

 
		/// <summary>
		/// InitializeComponent is called before base.OnInit so Load is wired before Init completes.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// 
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Keep this call so Init is raised for subscribers.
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
