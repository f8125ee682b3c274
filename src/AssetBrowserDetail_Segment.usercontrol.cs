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
	/// <summary>
	/// Code-behind for the segment detail screen with segment number and address. gbAssetInfo,
	/// ebAssetCost and ebAggCost must keep their IDs, since the applet sets the title and fills or
	/// hides the costs through FindControl.
	/// </summary>
	public abstract class AssetBrowserDetail_Segment : UserControl
	{
        protected Welririx.UI.Web.Controls.GroupBox gbAssetInfo;
        protected EditBox ebUnitID;
        protected EditBox ebDescription;
        protected EditBox ebArea;
        protected EditBox ebSegmentNo;
        protected Welririx.Property.AddressControl ACAssetAddress;
        protected EditBox ebSubArea;
        protected EditBox ebDistrict;
        protected EditBox ebLocation;
        protected EditBox EBExpiredBy;
        protected EditBox EBExpireDate;
        protected EditBox ebAssetCost;
        protected EditBox ebAggCost;
		protected Welririx.UI.Web.Controls.GroupBox gbAddr;
        
        private void Page_Load(object sender, EventArgs e)
        {
        }

		#region Web Form Designer generated code
		/// <summary>
		/// Registers the empty Page_Load handler before base initialization; display values come
		/// from the applet.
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
