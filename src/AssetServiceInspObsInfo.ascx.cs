/*
 * Code-behind for an inspection observation detail page: it declares the page's controls as
 * fields, and its only logic is setting the header title when the page loads.
 */
using System;
using Welririx.Core.Business.BusinessMaps;
using Welririx.Core.Cache;
using Welririx.Core.Security;
using Welririx.UI.Web.Controls;
using Welririx.Core.Resources;
using Welririx.ERPConstants;
using Welririx.Core;
using Welririx.Core.Descriptors;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetServiceInspObsInfo.
	/// </summary>
	public class AssetServiceInspObsInfo : Welririx.UI.Web.Controls.Page
	{
		/// <summary>
		/// ASP.NET assigns these protected fields from the page controls whose IDs match; no code
		/// in this class reads or writes them.
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		protected Welririx.UI.Web.Controls.EditBox inspTypeEditBox;
		protected Welririx.UI.Web.Controls.EditBox obsEditBox;
		protected Welririx.UI.Web.Controls.EditBox measurementEditBox;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox2;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox3;
		protected Welririx.UI.Web.Controls.HTMLComments HTMLComments1;
		protected Welririx.UI.Web.Controls.DropDownBox measuredFromDropDownBox;
		protected Welririx.UI.Web.Controls.EditBox offsetEditBox;
		protected Welririx.UI.Web.Controls.EditBox relativeDisFromEditBox;
		protected Welririx.UI.Web.Controls.EditBox relativeDisToEditBox;
		protected Welririx.UI.Web.Controls.EditBox widthEditBox;
		protected Welririx.UI.Web.Controls.DropDownBox ddbFromUOM;
		protected Welririx.UI.Web.Controls.DropDownBox ddbToUOM;
		protected Welririx.UI.Web.Controls.EditBox EditBox1;
		protected Welririx.UI.Web.Controls.EditBox ebObservation;
		protected Welririx.UI.Web.Controls.EditBox ebSeverity;
		protected Welririx.UI.Web.Controls.DropDownBox ddbWidthUOM;
		protected Welririx.UI.Web.Controls.DropDownBox ddbOffsetUOM;
		protected Welririx.UI.Web.Controls.AttachmentsCtl AttachmentsCtl1;
		protected Welririx.UI.Web.Controls.EditBox ebComponentType;
		protected Welririx.UI.Web.Controls.EditBox EditBox2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A fixed English title, not loaded from localized strings as the condition index
			// setup page does.
			this.HeaderTitle = "Create Component Inspection Observation";
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs first so that Page_Load is attached to the Load event
			// before the base page goes on to load.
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
