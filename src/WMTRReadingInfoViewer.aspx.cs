/*
 * Code-behind for the water meter reading popup that WMTRReadingInfoViewerApplet opens. The applet
 * loads the MeterReading component by its key, then opens this page through OpenWindow in a 525 by
 * 371 window using its PageUrl. The protected fields are the page's edit boxes, check boxes,
 * buttons and navigation bar. OnInit calls InitializeComponent, which sets the header title and
 * subscribes an empty Load handler.
 */
using System;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// WMTR Reading Info Viewer
	/// </summary>
	public class WMTRReadingInfoViewer : Welririx.UI.Web.Controls.InfoViewerPage
	{
        #region Form Declaritions
        /// <summary>
        /// ASP.NET fills these fields from markup controls whose IDs match the field names, so
        /// renaming a field without renaming its control leaves the field null.
        /// </summary>
        protected Welririx.UI.Web.Controls.GroupArea GroupArea1;
        protected Welririx.UI.Web.Controls.EditBox ebFieldNotes;
        protected Welririx.UI.Web.Controls.EditBox ebReadingDateTime;
        protected Welririx.UI.Web.Controls.Label lblReadingUnit;
        protected Welririx.UI.Web.Controls.CheckBox cbIsReadyToBill;
        protected Welririx.UI.Web.Controls.CheckBox cbIsInitial;
        protected Welririx.UI.Web.Controls.CheckBox cbIsFinal;
        protected Welririx.UI.Web.Controls.CheckBox cbIsEstimate;
        protected Welririx.UI.Web.Controls.CheckBox cbIsCorrected;
        protected Welririx.UI.Web.Controls.CheckBox cbIsCycle;
        protected Welririx.UI.Web.Controls.EditBox ebReaderCode;
        protected Welririx.UI.Web.Controls.EditBox ebBillableUsage;
        protected Welririx.UI.Web.Controls.EditBox ebUsage;
        protected Welririx.UI.Web.Controls.EditBox ebReading;
        protected Welririx.UI.Web.Controls.EditBox ebReason;
        protected Welririx.UI.Web.Controls.EditBox ebSource;
        protected Welririx.UI.Web.Controls.EditBox ebMeterID;
        protected Welririx.UI.Web.Controls.NavigationBar navBarReadingInfoviewer;
        protected Welririx.UI.Web.Controls.Button button1;
        protected Welririx.UI.Web.Controls.Button button2;
        protected Welririx.UI.Web.Controls.Button button3;
        protected Welririx.UI.Web.Controls.Button button4;
        protected Welririx.UI.Web.Controls.EditBox ebReadBy;
        #endregion

        /// <summary>
        /// InitializeComponent subscribes this handler, so it runs on every Load event, but it has
        /// no body.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// OnInit - calling InitializeComponent
        /// </summary>
        protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();	
			// InitializeComponent runs before base.OnInit, so HeaderTitle and the Load
			// subscription are in place before the base initialization runs and before Load fires.
			base.OnInit(e);
		}

		#region Web Form Designer generated code

		/// <summary>
		/// InitializeComponent - Setting Headers and Title
		/// </summary>
		private void InitializeComponent()
		{
			this.HeaderTitle = "Water Meter Reading InfoViewer";
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
