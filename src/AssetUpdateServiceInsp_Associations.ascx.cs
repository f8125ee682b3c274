using System;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// AssetUpdate Inspection Associations user control
	/// </summary>
	public class AssetUpdateServiceInsp_Associations: System.Web.UI.UserControl
	{
        /// <summary>
        /// Bound to the grid declared in the control markup; the field name has to match the
        /// control ID there.
        /// </summary>
        protected Welririx.UI.Web.Controls.Grid Grid1;

        //******************************************************************************
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
        //******************************************************************************
		override protected void OnInit(System.EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The Load handler is wired here, before base.OnInit, so Page_Load is in place for the
			// Load event.
			base.OnInit(e);
		}
        //******************************************************************************
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
