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
using System.Xml.Serialization;
using System.Xml.Xsl;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Code-behind for the single-asset detail screen. The fields are bound by ID to the matching
	/// controls in the markup, and the applet looks up gbAssetInfo, ebAssetCost and ebAggCost by
	/// those exact IDs, so renaming one silently drops its title or cost display.
	/// </summary>
	public abstract class AssetBrowserDetail : UserControl
	{
        protected Welririx.UI.Web.Controls.GroupBox gbAssetInfo;
        protected EditBox ebUnitID;
        protected EditBox ebDescription;
        protected EditBox ebArea;
        protected EditBox ebSubArea;
        protected EditBox ebDistrict;
        protected Welririx.Property.AddressControl ACAssetAddress;
        protected EditBox EBExpiredBy;
        protected EditBox EBExpireDate;
        protected EditBox ebAssetCost;
        protected EditBox ebAggCost;
        protected EditBox ebLocation;


        private void Page_Load(object sender, EventArgs e)
        {
        }

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the Load handler is wired before any
		/// later page events fire.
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
