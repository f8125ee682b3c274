namespace Welririx.AssetManagement {
    using System;

    /// <summary>
    /// User control shell for inspection cost usage groups; it declares the grids, buttons and edit
    /// boxes and wires an empty Load handler.
    /// </summary>
    public class INSPCostNewUsageGroups : global::System.Web.UI.UserControl {
        
        /// <summary>
        /// gridResourceUsage control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.Grid gridResourceUsage;
        
        /// <summary>
        /// GroupBox1 control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.GroupBox GroupBox1;
        
        /// <summary>
        /// GroupBox2 control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.GroupBox GroupBox2;
        
        /// <summary>
        /// gridColumn18 control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.GridColumn gridColumn18;
        
        /// <summary>
        /// ButtonAddSelected control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.Button ButtonAddSelected;
        
        /// <summary>
        /// TextButtonAddAll control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.TextButton TextButtonAddAll;
        
        /// <summary>
        /// ButtonAddAll control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.Button ButtonAddAll;
        
        /// <summary>
        /// TextButtonAddSelected control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.TextButton TextButtonAddSelected;
        
        /// <summary>
        /// editboxPayType control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox editboxPayType;
        
        /// <summary>
        /// GroupBox3 control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.GroupBox GroupBox3;

        /// <summary>
        /// editboxChargeTo control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox editboxChargeTo;
        
        /// <summary>
        /// gcType control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.GridColumn gcType;
        
        /// <summary>
        /// editboxWorkFrom control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox editboxWorkFrom;
        
        /// <summary>
        /// editboxWorkTo control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox editboxWorkTo;
        
        /// <summary>
        /// ebUsage control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox ebUsage;
        
        /// <summary>
        /// ddbUsageGroup control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.DropDownBox ddbUsageGroup;
        
        /// <summary>
        /// gridUsageGroups control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.Grid gridUsageGroups;
        
        /// <summary>
        /// dropDownItem1 control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.DropDownItem dropDownItem1;
        
        /// <summary>
        /// gcJobClass control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.GridColumn gcJobClass;
        
        /// <summary>
        /// gcTotalUsage control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.GridColumn gcTotalUsage;
        
        /// <summary>
        /// editboxChargeFrom control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.EditBox editboxChargeFrom;
        
        private void Page_Load(object sender, EventArgs e) {
        }
        
        /// <summary>
        /// The handler is attached before base.OnInit runs, the same order the page shells use.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {
            this.Load += new EventHandler(this.Page_Load);
        }
    }
}
