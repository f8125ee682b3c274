using System;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for StormBackflowPreventer_Params.
	/// </summary>
	public abstract class StormBackflowPreventer_Params : System.Web.UI.UserControl
	{
		//Auto-Generated Area
		protected UI.Web.Controls.EditBox SearchEdit_BackflowID;
		/// <summary>
		/// Bound by name to control IDs in the markup; renaming one side alone leaves the field
		/// null.
		/// </summary>
		protected UI.Web.Controls.EditBox SearchEdit_Description;
		protected UI.Web.Controls.EditBox SearchEdit_BackflowType;
		protected UI.Web.Controls.EditBox SearchEdit_Area;
		protected UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected UI.Web.Controls.Label Label1;
		protected UI.Web.Controls.SearchRange SearchRange_1;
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
			// The Load handler is attached first so it is in place before any later lifecycle
			// event.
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
