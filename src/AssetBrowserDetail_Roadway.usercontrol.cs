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
	/// Code-behind for the roadway detail screen. The applet needs a control with ID ddbUOM and
	/// fills it without a null check, so removing it from the markup makes the roadway load throw.
	/// </summary>
	public abstract class AssetBrowserDetail_Roadway : UserControl
	{
		protected Welririx.UI.Web.Controls.GroupBox gbAssetInfo;
        protected EditBox EBAssetDescription;
		protected Welririx.UI.Web.Controls.DropDownBox RWType;
        protected Welririx.UI.Web.Controls.DropDownBox ddbUOM;
        protected Welririx.UI.Web.Controls.DropDownBox ddbDirFrom;
        protected Welririx.UI.Web.Controls.DropDownBox ddbDirTo;
        protected Welririx.UI.Web.Controls.EditBox ebLength;
        protected Welririx.UI.Web.Controls.EditBox ebAssetCost;
        protected Welririx.UI.Web.Controls.EditBox ebAggCost;
        protected Welririx.UI.Web.Controls.EditBox ebUnitID;

        private void Page_Load(object sender, EventArgs e)
        {
        }

		#region Web Form Designer generated code
		/// <summary>
		/// Registers the empty Page_Load handler before base initialization; the applet fills
		/// length, unit list and costs.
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
