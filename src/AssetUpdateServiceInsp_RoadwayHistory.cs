/*
 * Abstract user control that declares a grid and six grid columns for its markup and holds no data
 * logic of its own; OnInit attaches the empty Page_Load to the Load event, then runs the base
 * initialization.
 */
namespace Welririx.AssetManagement {
    using System;

    /// <summary>
    /// Being abstract, it can only be instantiated through a derived type.
    /// </summary>
    public abstract class AssetUpdateServiceInsp_RoadwayHistory : global::System.Web.UI.UserControl {
        
        /// <summary>
        /// gdTaskKey control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.GridColumn gdTaskKey;
        
        /// <summary>
        /// gridColumn1 control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.GridColumn gridColumn1;
        
        /// <summary>
        /// gridColumn2 control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.GridColumn gridColumn2;
        
        /// <summary>
        /// gridColumn3 control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.GridColumn gridColumn3;
        
        /// <summary>
        /// gcKey control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.GridColumn gcKey;
        
        /// <summary>
        /// gWarranty control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.Grid gWarranty;
        
        /// <summary>
        /// gcComments control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.GridColumn gcComments;
        
        /// <summary>
        /// Empty handler, so the declared grid is not loaded by this class.
        /// </summary>
        private void Page_Load(object sender, EventArgs e) {
        }
        
        protected override void OnInit(EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        /// Attaches Page_Load to Load; OnInit calls it before base.OnInit, well before the page
        /// raises Load.
        /// </summary>
        private void InitializeComponent() {
            this.Load += new EventHandler(this.Page_Load);
        }
    }
}
