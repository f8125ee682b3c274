namespace Welririx.AssetManagement
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using Welririx.UI.Web.Controls;

	/// <summary>
	///		Summary description for AssetNetworkBrowser.
	/// </summary>
	public class AssetNetworkBrowser : Welririx.UI.Web.Controls.Page	
	{
		#region Local Variables
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.Button button1;
		protected Welririx.UI.Web.Controls.Button button2;
		protected Welririx.UI.Web.Controls.NetworkBrowser NetworkBrowser;
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent must run before base.OnInit so Page_Load is attached before the base
		/// raises later events.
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
			this.Load += new System.EventHandler(Page_Load);
		}
		#endregion
	}
}
