/*
 * Code-behind for a page that declares eight labels, two buttons, a navigation bar and a results
 * grid with eight column fields, and hooks an empty Page_Load to the Load event. The page class
 * itself does no work on load; any behaviour comes from the markup and the Welririx Page base
 * class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Welririx.AssetManagement
{
    public class CostToLOSGoal : Welririx.UI.Web.Controls.Page
    {
        protected Welririx.UI.Web.Controls.Label Label1;
        protected Welririx.UI.Web.Controls.Label Label2;
        protected Welririx.UI.Web.Controls.Label Label3;
        protected Welririx.UI.Web.Controls.Label Label4;
        protected Welririx.UI.Web.Controls.Label Label5;
        protected Welririx.UI.Web.Controls.Label Label6;
        protected Welririx.UI.Web.Controls.Label Label7;
        protected Welririx.UI.Web.Controls.Label Label8;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
        protected Welririx.UI.Web.Controls.Button button1;
        protected Welririx.UI.Web.Controls.Grid gdResults;
        protected Welririx.UI.Web.Controls.GridColumn gcAssetType;
        protected Welririx.UI.Web.Controls.GridColumn gcUnitType;
        protected Welririx.UI.Web.Controls.GridColumn gcAssetGroup;
        protected Welririx.UI.Web.Controls.GridColumn gcLOSGoal;
        protected Welririx.UI.Web.Controls.GridColumn gcRequiredBudget;
        protected Welririx.UI.Web.Controls.GridColumn gcBudgetedAmount;
        protected Welririx.UI.Web.Controls.GridColumn gcNumEffectedAssets;
        protected Welririx.UI.Web.Controls.GridColumn gcNumRemainingBelowGoal;
        protected Welririx.UI.Web.Controls.Button button2;

        private void Page_Load(object sender, EventArgs e)
        {

        }

        protected override void OnInit(EventArgs e)
        {
            // The handler is attached during initialization, so it is already subscribed when the
            // Load event fires later in the page lifecycle; base.OnInit then raises Init for any
            // other subscribers.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new EventHandler(Page_Load);
        }
    }
}
