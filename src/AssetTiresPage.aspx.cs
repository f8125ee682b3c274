/*
 * Code-behind for the tire dialog page that both tire applets open in a modal window: it declares
 * the page's controls as fields and wires an empty Load handler. The control ids match the names
 * the applets look up. For example, ebTotalUsg receives the computed total usage, ebPosition
 * carries duplicate-position messages, and ebManufacturer and ebWheelMfg receive the picker
 * results.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace Welririx.AssetManagement
{
	public class AssetTiresPage : global::Welririx.UI.Web.Controls.Page
	{
		protected global::Welririx.UI.Web.Controls.Grid gAssocAssets;
		protected global::Welririx.UI.Web.Controls.Button button1;
		protected global::Welririx.UI.Web.Controls.Button button2;
		protected global::Welririx.UI.Web.Controls.HTMLComments htmlDetails;
		protected global::Welririx.UI.Web.Controls.GroupBox gbTire;
		protected global::Welririx.UI.Web.Controls.EditBox ebPosition;
		protected global::Welririx.UI.Web.Controls.GroupBox gbTires;
		protected global::Welririx.UI.Web.Controls.EditBox ebTireType;
		protected global::Welririx.UI.Web.Controls.EditBox ebTreadType;
		protected global::Welririx.UI.Web.Controls.EditBox ebSize;
		protected global::Welririx.UI.Web.Controls.EditBox ebManufacturer;
		protected global::Welririx.UI.Web.Controls.EditBox ebModelNumber;
		protected global::Welririx.UI.Web.Controls.EditBox ebSerialNumber;
		protected global::Welririx.UI.Web.Controls.GroupBox GroupBox1;
		protected global::Welririx.UI.Web.Controls.EditBox ebDate;
		protected global::Welririx.UI.Web.Controls.GroupBox GroupBox2;
		protected global::Welririx.UI.Web.Controls.EditBox ebWheelType;
		protected global::Welririx.UI.Web.Controls.EditBox ebWheelSize;
		protected global::Welririx.UI.Web.Controls.EditBox ebWheelMfg;
		protected global::Welririx.UI.Web.Controls.EditBox ebWheelModelNo;
		protected global::Welririx.UI.Web.Controls.EditBox ebWarranty;
		protected global::Welririx.UI.Web.Controls.EditBox ebPreUsage;
		protected global::Welririx.UI.Web.Controls.EditBox ebInstUsage;
		protected global::Welririx.UI.Web.Controls.EditBox ebTotalUsg;
		protected global::Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		
		/// <summary>
		/// Attached to Load by InitializeComponent but does nothing.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// InitializeComponent attaches the Load handler before base.OnInit runs the base page's
		/// initialization.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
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
