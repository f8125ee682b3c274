/*
 * A user control with no behaviour of its own. OnInit attaches the empty Page_Load to the Load
 * event and then runs the base OnInit, and nothing else happens on load.
 */
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Utilities;

using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Collections;
using Welririx.UI.Authorization;
using Welririx.UI.Web.Events;

using Welririx.AssetManagement;

namespace Welririx.AssetManagement
{
    public class AssetTypePopupPage : System.Web.UI.UserControl
    {
        private void Page_Load(object sender, System.EventArgs e)
        {
            
        }     

        protected override void OnInit(System.EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(Page_Load);
        }
    }
}
