using System;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Page ONLY
    /// </summary>
    public class AssetPerformanceHistory : Page
    { 
        /// <summary>Navigationbar control</summary>
        protected NavigationBar NavigationBar1;
        /// <summary>Navigationbar control,gridcolumn control</summary>
        protected Grid gPerformanceHistory;
        /// <summary>Navigationbar control,gridcolumn control</summary>
        protected GridColumn gridColumn1;
        /// <summary>Navigationbar control,gridcolumn control</summary>
        protected GridColumn gridColumn2;
        /// <summary>Navigationbar control,gridcolumn control</summary>
        protected GridColumn gridColumn3;
        /// <summary>Navigationbar control,gridcolumn control</summary>
        protected GridColumn gridColumn4;
        /// <summary>PerfHist</summary>
        protected ChartControl LCHistPrefs;

        /// <summary>
        /// Exposes the chart inside the assembly under the name PerfHist. The backing field is
        /// LCHistPrefs.
        /// </summary>
        internal ChartControl PerfHist
        {
            get { return this.LCHistPrefs; }
        }
        /// <summary>Okay</summary>
        protected Button button1;
        /// <summary>PerfHist</summary>
        protected GroupBox gbPerfHist;

        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
        
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {    
            this.ID = "PerformanceHistory";
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
