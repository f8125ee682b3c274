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
	///		Summary description for CreateAssetGroupSaved.
	/// </summary>
	public class CreateAssetGroupSavedPage : Welririx.UI.Web.Controls.Page
	{
		/// <summary>
		/// These fields are bound to controls in the markup by ID; renaming one breaks that
		/// binding.
		/// </summary>
		protected Welririx.UI.Web.Controls.Button button1;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		protected Welririx.UI.Web.Controls.Label Label1;
        protected Welririx.UI.Web.Controls.Label lbGroupProjectKey;
		protected Welririx.UI.Web.Controls.Label Message1;
		protected Welririx.UI.Web.Controls.TextTemplate TextTemplate1;
		protected Welririx.UI.Web.Controls.Button button2;
		protected Welririx.UI.Web.Controls.TextTemplate TextTemplate2;
		protected Welririx.UI.Web.Controls.TextTemplate Texttemplate3;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;

		#region Web Vars & Methods 


		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// The handlers are wired before base.OnInit runs, which keeps the usual Web Forms event
		/// order.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#endregion Web Vars & Methods
	}
}
