using System;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for IndustrialWasteServiceLine_Params.
	/// </summary>
	public abstract class IndustrialWasteServiceLine_Params : System.Web.UI.UserControl
	{
		/// <summary>
		/// Each protected field is bound by name to a control with the same ID in the .ascx markup,
		/// so renaming a field or its ID alone leaves it null at run time.
		/// </summary>
		protected UI.Web.Controls.EditBox SearchEdit_ServiceLineID;
		protected UI.Web.Controls.EditBox SearchEdit_Description;
		protected UI.Web.Controls.EditBox SearchEdit_ServiceLineType;
		protected UI.Web.Controls.EditBox SearchEdit_PipeType;
		protected UI.Web.Controls.EditBox SearchEdit_ServiceType;
		protected UI.Web.Controls.EditBox SearchEdit_MapNo;
		protected UI.Web.Controls.Label Label1;
		protected UI.Web.Controls.SearchRange SearchRange_1;
		protected UI.Web.Controls.EditBox SearchEdit_Area;
		protected UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected UI.Web.Controls.EditBox SearchEdit_District;
		protected UI.Web.Controls.EditBox SearchEdit_Location;
		protected UI.Web.Controls.EditBox SearchEdit_ServiceStatus;
		protected UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected UI.Web.Controls.Label lblAddress;

		/// <summary>
		/// Left empty; the search criteria are read from the controls elsewhere, not computed here.
		/// </summary>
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
			// InitializeComponent runs before base.OnInit so the Load handler is attached before
			// any later lifecycle event can fire.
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
