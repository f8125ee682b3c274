namespace Welririx.AssetManagement.Water {
    using System;
    
    
    /// <summary>
    /// Page shell for a compound meter reading; it declares the controls and wires an empty Load
    /// handler.
    /// </summary>
    public class ManageCompoundWMTRReading : global::Welririx.UI.Web.Controls.Page {
        
        /// <summary>
        /// navBar control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.NavigationBar navBar;
        
        /// <summary>
        /// ebReadingDateTime control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox ebReadingDateTime;
        
        /// <summary>
        /// ebReadBy control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox ebReadBy;
        
        /// <summary>
        /// ebSource control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox ebSource;
        
        /// <summary>
        /// ebReason control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox ebReason;
        
        /// <summary>
        /// ebReading control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox ebReading;
        
        /// <summary>
        /// ebUsage control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox ebUsage;
        
        /// <summary>
        /// ebBillableUsage control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox ebBillableUsage;
        
        /// <summary>
        /// ebReaderCode control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox ebReaderCode;
        
        /// <summary>
        /// ebFieldNotes control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox ebFieldNotes;
        
        /// <summary>
        /// cbIsCycle control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.CheckBox cbIsCycle;
        
        /// <summary>
        /// cbIsCorrected control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.CheckBox cbIsCorrected;
        
        /// <summary>
        /// cbIsEstimate control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.CheckBox cbIsEstimate;
        
        /// <summary>
        /// cbIsFinal control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.CheckBox cbIsFinal;
        
        /// <summary>
        /// cbIsInitial control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.CheckBox cbIsInitial;
        
        /// <summary>
        /// groupBoxBottom control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.GroupBox groupBoxBottom;
        
        /// <summary>
        /// ebPreviousReadingDT control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox ebPreviousReadingDT;
        
        /// <summary>
        /// ebPreviousReading control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox ebPreviousReading;
        
        /// <summary>
        /// ebPreviousUsage control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox ebPreviousUsage;
        
        /// <summary>
        /// ebPreviousBillableUsage control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox ebPreviousBillableUsage;
        
        /// <summary>
        /// label2 control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.Label label2;
        
        /// <summary>
        /// lblReadingUnit control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.Label lblReadingUnit;
        
        /// <summary>
        /// lblPreviousReadingUnit control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.Label lblPreviousReadingUnit;
        
        /// <summary>
        /// cbRecordZeroReading control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.CheckBox cbRecordZeroReading;
        
        /// <summary>
        /// cbBillZeroUsage control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.CheckBox cbBillZeroUsage;
        
        /// <summary>
        /// lblRecordZeroReading control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.Label lblRecordZeroReading;
        
        /// <summary>
        /// lblCalculateUsage control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.Label lblCalculateUsage;
        
        /// <summary>
        /// lblBillZeroUsage control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.Label lblBillZeroUsage;
        
        /// <summary>
        /// ebReading_CalculateUsage control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox ebReading_CalculateUsage;
        
        /// <summary>
        /// ebReadingDateTime_CalculateUsage control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox ebReadingDateTime_CalculateUsage;
        
        /// <summary>
        /// ttDailyAvgMsg control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.TextTemplate ttDailyAvgMsg;
        
        /// <summary>
        /// lblDailyAverage control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.Label lblDailyAverage;
        
        /// <summary>
        /// GroupArea1 control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.GroupArea GroupArea1;
        
        /// <summary>
        /// GroupArea2 control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.GroupArea GroupArea2;
        
        /// <summary>
        /// cbIsReadyToBill control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.CheckBox cbIsReadyToBill;
        
        private void Page_Load(object sender, EventArgs e) {
        }
        
        /// <summary>
        /// InitializeComponent runs before base.OnInit so the Load handler is attached before the
        /// page's load stage.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {
            this.Load += new EventHandler(this.Page_Load);
        }
        
        /// <summary>
        /// Handler for ebUsage changes; it has no body, so a usage change triggers no server-side
        /// work.
        /// </summary>
        protected void ebUsage_TextChanged(object sender, EventArgs e) {
        }
    }
}
