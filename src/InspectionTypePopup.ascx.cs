namespace Welririx.AssetManagement
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
    using Welririx.Core.Business;
    using Welririx.Core;
    using Welririx.Core.Data;
    using Welririx.Core.Data.Paging;
    using Welririx.Core.IO;
    using Welririx.Search;
    using Welririx.UI.Web;
    using Welririx.UI.Web.Controls;
    using Welririx.UI.Web.Events;
    using Welririx.Resources;
	using Welririx.Core.Resources;
	using Welririx.Core.ServerApplication;
    using Welririx.UI.Web.Controls.Editor;
    using Welririx.AssetManagement.Inspection;
    /// <summary>
    ///	Summary description for InspectionTypePopup.
    /// </summary>
    public class InspectionTypePopup : System.Web.UI.UserControl
    {
		/// <summary>
		/// Nothing happens on load; the behaviour lives in InspectionTypePopupApplet, which points
		/// at this control through PageUrl.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			// The Load handler is wired in InitializeComponent before the base OnInit runs.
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
	}
}
