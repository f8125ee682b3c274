/*
 * Code-behind for a user control that exposes a single grid. OnInit attaches the empty Page_Load
 * to the Load event before base initialization, so the control has no behaviour of its own.
 */
using System;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// AssetUpdate Inspection SampleUnit user control
    /// </summary>
    public class AssetUpdateServiceInsp_ObservationSampleUnit : System.Web.UI.UserControl
    {
        /// <summary>
        /// This class never fills the grid itself.
        /// </summary>
        protected Welririx.UI.Web.Controls.Grid Grid1;

        //******************************************************************************
        private void Page_Load(object sender, System.EventArgs e)
        {
        }
        //******************************************************************************
        protected override void OnInit(System.EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // The handler is attached first, so it is registered before the base class
            // initialization runs.
            base.OnInit(e);
        }
        //******************************************************************************
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
