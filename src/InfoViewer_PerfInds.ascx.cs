/*
 * A user control that exposes a gPerfInds grid field and adds no behaviour. OnInit attaches the
 * empty Page_Load to the Load event before calling the base OnInit.
 */
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Utilities;

using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Collections;
using Welririx.UI.Authorization;

using Welririx.AssetManagement;

namespace Welririx.AssetManagement
{
    public class InfoViewer_PerfInds : System.Web.UI.UserControl
    {
        protected Grid gPerfInds;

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
