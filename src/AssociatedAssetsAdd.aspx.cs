namespace Welririx.AssetManagement{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Welririx.Core;
	using Welririx.Core.Entity;
	using Welririx.Core.Data;
	using Welririx.Core.Utility;
	using Welririx.UI.Web.Controls;

	/// <summary>
	///		Summary description for AssociatedAssetsAdd.
	/// </summary>
	public class AssociatedAssetsAdd : Welririx.UI.Web.Controls.Page{
		protected Welririx.UI.Web.Controls.Grid gAssocAssets;
		protected Welririx.UI.Web.Controls.Button button1;
		protected Welririx.UI.Web.Controls.Button button2;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		/// <summary>
		/// Bound to Load in InitializeComponent and currently does nothing.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e){
			// Put user code to initialize the page here
		}//Page_Load

		#region Web Form Designer generated code
		public AssociatedAssetsAdd() : base(){}
		/// <summary>
		/// InitializeComponent must run before base.OnInit so the Load handler is attached before
		/// the page lifecycle continues.
		/// </summary>
		protected override void OnInit(EventArgs e){
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}//OnInit
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}//InitializeComponent
		#endregion
	
	}//AssociatedAssetsAdd
}
