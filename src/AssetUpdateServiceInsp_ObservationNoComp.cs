/*
 * User control that exposes one grid field to its markup; OnInit attaches an empty Page_Load to
 * the Load event before running the base initialization.
 */
namespace Welririx.AssetManagement {
    using System;

    public class AssetUpdateServiceInsp_ObservationNoComp : global::System.Web.UI.UserControl {
        
        /// <summary>
        /// Grid1 control.
        /// </summary>
        protected global::Welririx.UI.Web.Controls.Grid Grid1;
        
        private void Page_Load(object sender, EventArgs e) {
        }
        
        protected override void OnInit(EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {
            this.Load += new EventHandler(this.Page_Load);
        }
    }
}
