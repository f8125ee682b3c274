using System;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for WaterBackflowPreventer_Params.
	/// </summary>
	public abstract class WaterBackflowPreventer_Params : System.Web.UI.UserControl
	{
		/// <summary>
		/// Field order here does not matter; each is matched to the markup by its ID.
		/// </summary>
		protected UI.Web.Controls.Label Label1;
		protected UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected UI.Web.Controls.Label lblAddress;
		protected UI.Web.Controls.EditBox SearchEdit_Description;
		protected UI.Web.Controls.EditBox SearchEdit_Area;
		protected UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected UI.Web.Controls.EditBox SearchEdit_District;
		protected UI.Web.Controls.EditBox SearchEdit_Location;
		protected UI.Web.Controls.EditBox SearchEdit_ServiceStatus;
		protected UI.Web.Controls.EditBox SearchEdit_MapNo;
		protected UI.Web.Controls.EditBox SearchEdit_BackflowID;
		protected UI.Web.Controls.SearchRange SearchRange_1;
		protected UI.Web.Controls.EditBox SearchEdit_BackflowType;

		/// <summary>
		/// Empty; the search fields are read by the hosting page.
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
			// Attaching the Load handler before base.OnInit keeps it in place for the first Load.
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
