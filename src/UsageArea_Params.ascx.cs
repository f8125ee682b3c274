using System;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for UsageArea_Params.
	/// </summary>
	public abstract class UsageArea_Params : System.Web.UI.UserControl
	{
		//Auto-Generated Area
		protected UI.Web.Controls.EditBox SearchEdit_UnitID;
		/// <summary>
		/// Each field matches a control ID in the .ascx; a field with no matching ID stays null.
		/// </summary>
		protected UI.Web.Controls.EditBox SearchEdit_Description;
		protected UI.Web.Controls.EditBox SearchEdit_MiscType;
		protected UI.Web.Controls.EditBox SearchEdit_Area;
		protected UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected UI.Web.Controls.EditBox SearchEdit_District;
		protected UI.Web.Controls.EditBox SearchEdit_Location;
		protected UI.Web.Controls.EditBox SearchEdit_ServiceStatus;
		protected UI.Web.Controls.EditBox SearchEdit_MapNo;
		protected UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected UI.Web.Controls.Label lblAddress;
		//End Auto-Generated Area

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Raises the Init event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnInit(System.EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Wiring Load ahead of base.OnInit keeps Page_Load attached for the first request.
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
