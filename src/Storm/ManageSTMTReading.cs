/*
 * Declares a web page whose protected fields hold the form controls for one reading. These cover
 * edit boxes for the reading's date, value, usage and notes, matching boxes for the previous
 * reading, and check boxes for flags such as estimate, final and zero-usage billing. The only
 * wiring happens in OnInit, which attaches Page_Load to the Load event, and Page_Load currently
 * does nothing.
 */
namespace Welririx.AssetManagement.Storm
{
    using System;
    using System.Web;
    using Welririx.UI.Web.Controls;

    public class ManageSTMTReading : Page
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
        protected CheckBox cbIsReadyToBill;

        /// <summary>
        /// Adds the handler each time it runs, so a second call would make Page_Load run twice per
        /// load.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        protected override void OnInit(System.EventArgs e)
        {
            // The handler is attached before base.OnInit, so it is already registered when the
            // Load event is raised.
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
