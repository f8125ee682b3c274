namespace Welririx.AssetManagement{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI.WebControls;
	using Welririx.Core;
	using Welririx.Core.Entity;
	using Welririx.Core.Data;
	using Welririx.Core.Utility;
	using Welririx.UI.Web.Controls;

	/// <summary>
	///		Summary description for cAnnotDeleteMainsMessage.
	/// </summary>
	public class CAnnotDeleteMainsMessage : Page{
		#region Web Form Designer generated code
		/// <summary>
		/// Field names must match the control IDs in the markup.
		/// </summary>
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.Label lbAssetConfirm;
		protected Welririx.UI.Web.Controls.Label lbMains;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;

	/// <summary>
	/// Attached to Load by InitializeComponent; it currently does nothing.
	/// </summary>
	private void Page_Load(object sender, System.EventArgs e){
		// Put user code to initialize the page here
	}

	/// <summary>
	/// InitializeComponent runs before base.OnInit, so the Load handler is attached before the
	/// lifecycle moves on.
	/// </summary>
	protected override void OnInit(EventArgs e){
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
