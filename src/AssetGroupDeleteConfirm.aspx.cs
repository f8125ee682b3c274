#region Using directives

using System;
using System.ComponentModel;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Fundamentals;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;


#endregion Using directives

namespace Welririx.AssetManagement
{
	/// <summary>
	///		Summary description for AssetGroupDeleteConfirm.
	/// </summary>
	/// <remarks>
	/// Page shown to confirm the deletion of an Asset Group
	/// </remarks>
	public class AssetGroupDeleteConfirmPage : Welririx.UI.Web.Controls.Page
	{
		/// <summary>
		/// These field names must match the control IDs in the delete confirmation markup.
		/// </summary>
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.TextButton tbDeleteConfirm;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;

		#region Web Vars & Methods 

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so Page_Load is attached before the base
		/// init.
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

		#endregion Web Vars & Methods
	}
}
