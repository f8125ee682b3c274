/*
 * Code-behind for a web page whose grid columns, navigation bar and buttons are declared as
 * protected fields; its only logic hooks an empty Page_Load handler to the Load event during
 * initialization.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Access;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
	/// <summary>
	///		Summary description for AssetCreateServiceObservationSampleUnit.
	/// </summary>
	public class AssetCreateServiceObservationSampleUnit : Welririx.UI.Web.Controls.Page
	{
        /// <summary>
        /// ASP.NET assigns each protected control field below from the declared control whose ID
        /// equals the field name, so renaming a field on its own leaves it null.
        /// </summary>
        protected Welririx.UI.Web.Controls.Grid Grid1;
        protected Welririx.UI.Web.Controls.GridColumn gridObsKey;
        protected Welririx.UI.Web.Controls.GridColumn gcComponents;
        protected Welririx.UI.Web.Controls.GridColumn gridSampleUnit;
        protected Welririx.UI.Web.Controls.GridColumn gridSampleDesc;
        protected Welririx.UI.Web.Controls.GridColumn gridObs;
        protected Welririx.UI.Web.Controls.GridColumn gridObsDesc;
        protected Welririx.UI.Web.Controls.GridColumn gridSeverity;
        protected Welririx.UI.Web.Controls.GridColumn gridMeasure;
        protected Welririx.UI.Web.Controls.GridColumn gridComment;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
        protected Welririx.UI.Web.Controls.Button next2Button;
        protected Welririx.UI.Web.Controls.Button button2;
        protected Welririx.UI.Web.Controls.Button cancel2Button;
        protected Welririx.UI.Web.Controls.Button previous2Button;
        protected Welririx.UI.Web.Controls.GridColumn gridComponent;
        protected Welririx.UI.Web.Controls.GroupBox GroupBox1;

		/// <summary>
		/// Runs on every request, postbacks included, and does nothing.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// Subscribing here, during Init, means the handler is attached before the Load event
        /// fires.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent() {
            this.Load += new System.EventHandler(this.Page_Load);
        }
	}
}
