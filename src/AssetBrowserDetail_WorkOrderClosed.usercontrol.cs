using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web;
using System;
using Welririx.UI.Web.Controls;
using Welririx.Core.Configuration;
using System.Web.UI;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Code-behind for a completed work order, chosen by the work order applet when the saved
	/// completion flag is true. It shows the closed date instead of a scheduled date.
	/// </summary>
	public abstract class AssetBrowserDetail_WorkOrderClosed : UserControl
	{
		protected Welririx.UI.Web.Controls.GroupBox gbWorkOrderInfo;
		protected Welririx.UI.Web.Controls.EditBox ebActivityCode;
		protected Welririx.UI.Web.Controls.EditBox ebStatusCode;
		protected Welririx.UI.Web.Controls.EditBox ebClosedDate;
		protected Welririx.UI.Web.Controls.EditBox ebWONO;

        private void Page_Load(object sender, EventArgs e)
        {
        }

		#region Web Form Designer generated code
		/// <summary>
		/// Registers the empty Page_Load handler before base initialization.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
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
