/*
 * Code-behind for a meter reading page: it declares the page's edit boxes, check boxes, labels and
 * group areas as protected fields, plus a Page_Load handler that does nothing. OnInit attaches
 * that handler through InitializeComponent before calling the base initialization, so all behavior
 * comes from the base page class and the markup.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using Welririx.UI.Web.Controls;
namespace Welririx.AssetManagement.Sewer
{
	public class ManageSMTRReading : Welririx.UI.Web.Controls.Page
	{
	    protected NavigationBar navBar;
		protected EditBox ebReadingDateTime;
		protected EditBox ebReadBy;
		protected EditBox ebSource;
		protected EditBox ebReason;
		protected EditBox ebReading;
		protected EditBox ebUsage;
		protected EditBox ebBillableUsage;
		protected EditBox ebReaderCode;
		protected EditBox ebFieldNotes;
		protected CheckBox cbIsCycle;
		protected CheckBox cbIsCorrected;
		protected CheckBox cbIsEstimate;
		protected CheckBox cbIsFinal;
		protected CheckBox cbIsInitial;
		protected GroupBox groupBoxBottom;
		protected EditBox ebPreviousReadingDT;
		protected EditBox ebPreviousReading;
		protected EditBox ebPreviousUsage;
		protected EditBox ebPreviousBillableUsage;
		protected Label label2;
		protected Label lblReadingUnit;
		protected Label lblPreviousReadingUnit;
		protected CheckBox cbRecordZeroReading;
		protected CheckBox cbBillZeroUsage;
		protected Label lblRecordZeroReading;
		protected Label lblCalculateUsage;
		protected Label lblBillZeroUsage;
		protected EditBox ebReading_CalculateUsage;
		protected EditBox ebReadingDateTime_CalculateUsage;
		protected TextTemplate ttDailyAvgMsg;
		protected Label lblDailyAverage;
		protected GroupArea GroupArea1;
		protected GroupArea GroupArea2;
		protected CheckBox cbIsReadyToBill ;

		/// <summary>
		/// Runs on every page load because InitializeComponent subscribes it to Load; any logic
		/// added here runs on postbacks too.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs first, so the Load handler is attached before the base
			// class finishes initializing.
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
	}
}
