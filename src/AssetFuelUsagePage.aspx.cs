using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web.Controls;
using Welririx.Core.Business;
using Welririx.Core.RunTimeServices;
using Welririx.Core;
using Welririx.UI.Web;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Code-behind for the single fuel entry dialog; the two fuel applets fill its controls by ID.
	/// </summary>
	public class AssetFuelUsagePage : Welririx.UI.Web.Controls.Page
	{
		protected Grid gAssocAssets;
		protected Welririx.UI.Web.Controls.Button button1;
		protected Welririx.UI.Web.Controls.Button button2;
		protected HTMLComments htmlDetails;
		protected EditBox ebDateFilled;
		protected EditBox ebFilledBy;
		protected EditBox ebUnits;
		protected EditBox ebUnitPrice;
		protected GroupBox gbFuelUsage;
		protected EditBox ebBudgetNum;
		protected EditBox ebTotalUsage;
		protected EditBox ebAveUsg;
		protected EditBox ebFuelType;
		protected EditBox ebFillLoc;
		protected Welririx.UI.Web.Controls.DropDownBox ddbUnitUOM;
		protected EditBox ebTotalUOM;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent must run before the base OnInit so the Load handler is wired up
			// in time.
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
	}
}
