using System;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
	public partial class InfoViewer_Usage : System.Web.UI.UserControl
	{
		protected Welririx.UI.Web.Controls.GridColumn gcMaintKey;
		protected Welririx.UI.Web.Controls.GridColumn gMfgKey;
		protected Welririx.UI.Web.Controls.Grid gUsage;
		protected Welririx.UI.Web.Controls.GridColumn gcDate;
		protected Welririx.UI.Web.Controls.GridColumn gcValue;
		protected Welririx.UI.Web.Controls.GridColumn gcWorkOrder;
		protected Welririx.UI.Web.Controls.GridColumn gcReadKey;
		protected Welririx.UI.Web.Controls.GridColumn gcInspSched;
		protected Welririx.UI.Web.Controls.GridColumn gcLastCompleted;

		private void Page_Load(object sender, System.EventArgs e)
		{

		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent has to run before base.OnInit so the Load handler is attached in
		/// time.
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
