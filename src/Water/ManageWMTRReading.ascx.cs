/*
 * Backs a page whose server controls cover a reading's date and time, reader, source, reason,
 * value, usage and billable usage, its flags, the previous reading's values, and options for zero
 * readings and zero usage. OnInit subscribes Page_Load to the Load event and then runs the base
 * initialization.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.UI.Web.Controls;
using CheckBox = Welririx.UI.Web.Controls.CheckBox;
using Label = Welririx.UI.Web.Controls.Label;
using Welririx.Core;
using Welririx.Core.Foundation;
using Welririx.AddressGeocoding;

using Welririx.AssetManagement;

namespace Welririx.AssetManagement.Water
{
	public class ManageWMTRReading : Welririx.UI.Web.Controls.Page
	{
		/// <summary>
		/// These protected fields are bound by ASP.NET to the markup controls with matching IDs,
		/// and this class never assigns them itself.
		/// </summary>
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
		/// <summary>
		/// These four fields mirror the current reading's date, reading, usage and billable usage
		/// fields, for the previous reading.
		/// </summary>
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

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the Load handler is subscribed during
        /// Init, before the lifecycle raises Load.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            //CODEGEN: This call is required by the ASP.NET Web Form Designer.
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

		/// <summary>
		/// Runs as the Load handler on every request, including postbacks.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
