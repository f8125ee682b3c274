/*
 * An abstract user control that holds an HTMLComments and a GroupBox field; OnInit wires the empty
 * Page_Load handler to Load before base initialization runs.
 */
namespace AssetManagementApplet {
    using System;
    using Welririx.UI.Web.Controls;
    
    
    public abstract class InspLogComments : System.Web.UI.UserControl {
        protected HTMLComments HTMLComments1;
        protected GroupBox GroupBox1;

        protected InspLogComments() {
        }

        private void Page_Load(object sender, System.EventArgs e) {
        }

        protected override void OnInit(EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent() {
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
