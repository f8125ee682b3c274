/*
 * Code-behind for the room detail view. ASP.NET binds its protected fields to the markup controls
 * with matching IDs. AssetBrowserDetailApplet_Room finds gbAssetInfo by ID and sets the room ID as
 * its title. OnInit hooks the empty Page_Load to the Load event before calling base.OnInit.
 */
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
	public abstract class AssetBrowserDetail_Room : UserControl
	{
		/// <summary>
		/// Looked up by the ID "gbAssetInfo" in AssetBrowserDetailApplet_Room, which sets its title
		/// to the loaded room's RoomID.
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupBox gbAssetInfo;
		protected Welririx.UI.Web.Controls.EditBox ebRoomID;
		protected Welririx.UI.Web.Controls.EditBox ebRoomType;
		protected Welririx.UI.Web.Controls.EditBox ebBuildingUse;
		protected Welririx.UI.Web.Controls.EditBox ebCeilingType;
		protected Welririx.UI.Web.Controls.EditBox ebCeilingHeight;
		protected Welririx.UI.Web.Controls.EditBox ebDepth;
		protected Welririx.UI.Web.Controls.EditBox ebAreaSize;
		protected Welririx.UI.Web.Controls.EditBox ebAreaUOM;
		protected Welririx.UI.Web.Controls.EditBox ebFloorID;
		protected Welririx.UI.Web.Controls.EditBox ebConstType;
		protected Welririx.UI.Web.Controls.EditBox ebFloorType;
		protected Welririx.UI.Web.Controls.EditBox ebMaxOcc;
		protected Welririx.UI.Web.Controls.EditBox wbWidth;
		protected Welririx.UI.Web.Controls.EditBox ebDescription;

        private void Page_Load(object sender, EventArgs e)
        {
        }

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent attaches Page_Load before base.OnInit raises the Init event.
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
