using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web;
using System;
using Welririx.UI.Web.Controls;
using Welririx.Core.Configuration;
using System.Web.UI;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Code-behind for the building floor detail screen. The applet finds gbAssetInfo by ID and
	/// sets its title from the floor's FloorID, so that ID must stay in the markup.
	/// </summary>
	public abstract class AssetBrowserDetail_Floor : UserControl
	{
		protected Welririx.UI.Web.Controls.GroupBox gbAssetInfo;
		protected Welririx.UI.Web.Controls.EditBox ebDescription;
		protected Welririx.UI.Web.Controls.EditBox ebAreaSize;
		protected Welririx.UI.Web.Controls.EditBox ebAreaUOM;
		protected Welririx.UI.Web.Controls.EditBox ebBuildingUse;
		protected Welririx.UI.Web.Controls.EditBox ebConstType;
		protected Welririx.UI.Web.Controls.EditBox ebFloorID;

        private void Page_Load(object sender, EventArgs e)
        {
        }

		#region Web Form Designer generated code
		/// <summary>
		/// Wires Page_Load before base initialization continues; the handler itself does nothing,
		/// as all values are filled in by the applet.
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
