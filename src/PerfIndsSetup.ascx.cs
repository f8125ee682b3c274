using Welririx.AssetManagement;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Collections;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Localization;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Code-behind for the performance indicator setup page. The control fields bind to the markup
    /// by ID.
    /// </summary>
    public class PerfIndsSetup : Page
    {
        protected Grid gAssocAssets;

        protected Button button1;
        protected Button button2;

        protected EditBox ebIndicator;
        protected EditBox ebLowValue;
        protected EditBox ebHighValue;
        protected EditBox ebUOM;
        protected GroupBox gbPerfInds;
        protected RadioButtonArray rbaCreateWO;
        protected Label Label1;
        protected EditBox ebActivity;
        protected NavigationBar NavigationBar1;

        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        protected override void OnInit(System.EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // HeaderTitle is set inside InitializeComponent, before base.OnInit runs.
            base.OnInit(e);
        }
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            HeaderTitle = "Performance Indicators";
            this.Load += new System.EventHandler(Page_Load);

        }
    }
}
