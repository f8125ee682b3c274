using System;
using Welririx.Core.Security;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Core.Resources;
using Welririx.ERPConstants;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for CreateFeatureObservation.
	/// </summary>
	public class AssetCreateFeatureObservation : Welririx.UI.Web.Controls.Page
	{
		/// <summary>
		/// Fields are bound by name to the page markup; renaming one breaks the binding.
		/// </summary>
		protected Welririx.UI.Web.Controls.Grid Grid1;
		protected Welririx.UI.Web.Controls.GridColumn gridObsKey;
		protected Welririx.UI.Web.Controls.GridColumn gridObs;
		protected Welririx.UI.Web.Controls.GridColumn gridDegree;
		protected Welririx.UI.Web.Controls.GridColumn gridMeasure;
		protected Welririx.UI.Web.Controls.GridColumn gridComment;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.Button next2Button;
		protected Welririx.UI.Web.Controls.Button button2;
		protected Welririx.UI.Web.Controls.Button cancel2Button;
		protected Welririx.UI.Web.Controls.Button previous2Button;
		protected Welririx.UI.Web.Controls.GridColumn gridComponent;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}


		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent must run before base.OnInit so Page_Load is attached for the load
		/// event.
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
