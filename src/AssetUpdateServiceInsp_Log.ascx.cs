using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Exceptions;

namespace Welririx.AssetManagement
{
	/// <summary>
	///		Summary description for AssetUpdateServiceInsp_Log.
	/// </summary>
	public  class AssetUpdateServiceInsp_Log : System.Web.UI.UserControl
	{
    protected Welririx.UI.Web.Controls.Grid gAssetInspectionLogs;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Page_Load is attached before base.OnInit raises Init.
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
