using System;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for RailBridge_Params.
	/// </summary>
	public abstract class RailBridge_Params : System.Web.UI.UserControl
	{
		/// <summary>
		/// Field names must match the control IDs in the markup, or the page framework leaves them
		/// null.
		/// </summary>
		protected UI.Web.Controls.EditBox SearchEdit_AppID;
		protected UI.Web.Controls.EditBox SearchEdit_Description;
		protected UI.Web.Controls.EditBox SearchEdit_AppType;
		protected UI.Web.Controls.EditBox SearchEdit_Area;
		protected UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected UI.Web.Controls.Label Label1;
		protected UI.Web.Controls.SearchRange SearchRange_1;
		protected UI.Web.Controls.EditBox SearchEdit_Ownership;
		protected UI.Web.Controls.EditBox SearchEdit_District;
		protected UI.Web.Controls.EditBox SearchEdit_Location;
		protected UI.Web.Controls.EditBox SearchEdit_MapNo;
		protected UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected UI.Web.Controls.Label lblAddress;

		/// <summary>
		/// Nothing runs on load; the control only exposes its search fields.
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
			// The Load handler is attached here, ahead of base.OnInit, so it is in place for the
			// first Load.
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
