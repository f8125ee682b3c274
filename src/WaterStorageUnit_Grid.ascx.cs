namespace Welririx.AssetManagement
{
    #region Using Directives
    using System;
    using System.Web.UI;
    using Welririx.Core;
    using Welririx.Utils;
    using Welririx.UI.Web;
    using Welririx.UI.Web.Controls;
    using Welririx.UI.Web.Events;
    #endregion
    
    /// <summary>
    /// Result grid for storage unit searches; gdSearch must match the grid control ID in the markup
    /// or it stays null.
    /// </summary>
    public abstract class WaterStorageUnit_Grid : UserControl
    {
        /*
        ** UI Members
        */

        protected Grid gdSearch;

        /// <summary>
        /// On Page Load event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, EventArgs e)
        {

        }

        #region Web Form Designer generated code
        /// <summary>
        /// Wiring Load before calling base.OnInit keeps Page_Load attached for every request,
        /// postbacks included.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);

        }

        #endregion
    }
}
