/*
 * Code-behind for the Main asset detail view. ASP.NET binds its protected fields to the markup
 * controls with the same IDs. AssetBrowserDetailApplet finds gbAssetInfo, ebAssetCost and
 * ebAggCost by ID to set the title and the costs. OnInit hooks the empty Page_Load to the Load
 * event before base.OnInit runs.
 */
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web;
using System;
using Welririx.UI.Web.Controls;
using Welririx.Core.Configuration;
using Welririx.Address;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Welririx.AssetManagement
{
	public abstract class AssetBrowserDetail_Main : UserControl
	{
        /// <summary>
        /// Found by ID in AssetBrowserDetailApplet, whose title becomes the asset type's
        /// description.
        /// </summary>
        protected Welririx.UI.Web.Controls.GroupBox gbAssetInfo;
        protected EditBox ebAssetType;
        protected EditBox ebUnitID;
        protected EditBox ebDescription;
        protected EditBox ebArea;
        protected EditBox ebMainTypeFrom;
        protected EditBox ebMainIDFrom;
        protected EditBox ebMainTypeTo;
        protected EditBox ebMainIDTo;
        protected EditBox ebSubArea;
        protected EditBox ebDistrict;
        protected EditBox ebLocation;
        protected Welririx.Property.AddressControl ACAssetAddress;
        protected EditBox EBExpiredBy;
        protected EditBox EBExpireDate;
        /// <summary>
        /// The applet fills both cost boxes with rounded costs, or hides them when costs are not to
        /// be shown.
        /// </summary>
        protected EditBox ebAssetCost;
        protected EditBox ebAggCost;
		protected Welririx.UI.Web.Controls.GroupBox gbAddr;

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
