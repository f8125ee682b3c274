/*
 * Page with no controls or logic of its own; OnInit attaches an empty Page_Load to the Load event,
 * then runs the base initialization.
 */
namespace Welririx.AssetManagement {
    using System;



    public class LHAssetGroupDetails : global::Welririx.UI.Web.Controls.Page {
        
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
