/*
 * A page class that wires an empty Load handler during initialization and exposes several grids,
 * some of their columns and a navigation bar as protected fields.
 */
using System;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Grid;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetAddPage.
	/// </summary>
	public class AssetAddPage : Welririx.UI.Web.Controls.Page
	{
		#region Private Methods
		
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		
		#endregion
		
		#region Web Form Designer Generated Code
		protected override void OnInit(EventArgs e)
		{
			// The handler is attached here, in the Init phase, so that it is in place before the
			// page raises Load.
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		
		/// <summary>
		/// ASP.NET fills protected fields on a code-behind page from markup controls with the same
		/// ID, so renaming one of these without its markup leaves it null.
		/// </summary>
		protected Welririx.UI.Web.Controls.Grid gAssocAssets;
		protected Welririx.UI.Web.Controls.Grid gWarranty;
		protected Welririx.UI.Web.Controls.Grid gContact;
		protected Welririx.UI.Web.Controls.GridColumn gridColumn1;
		protected Welririx.UI.Web.Controls.Grid gFuelUsage;
		protected Welririx.UI.Web.Controls.Grid gTires;
		protected Welririx.UI.Web.Controls.Grid gAssocPrt;
		protected Welririx.UI.Web.Controls.GridColumn gcParLineNo;
		protected Welririx.UI.Web.Controls.Grid gdSafetyMessage;
		protected Welririx.UI.Web.Controls.GridColumn gcSafetyMessageKey;
		protected Welririx.UI.Web.Controls.GridColumn gcSafetyCode;
		protected Welririx.UI.Web.Controls.GridColumn gcSafetyComments;
		protected Welririx.UI.Web.Controls.GridColumn gcSafetyExpireDate;
		protected Welririx.UI.Web.Controls.GridColumn gcSafetyAssetKey;
		protected Welririx.UI.Web.Controls.Grid gPerfInds;
		protected Welririx.UI.Web.Controls.Grid gNamePlates;
		protected Welririx.UI.Web.Controls.GridColumn gcSortOrder;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		#endregion
	}
}
