/*
 * A page class that wires an empty Load handler at initialization and holds protected fields for
 * its buttons, edit boxes, grid, comments box and a user control container.
 */
using System;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetContactPage.
	/// </summary>
	public class AssetContactPage : Welririx.UI.Web.Controls.Page
	{
		#region Private Methods
		
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		
		#endregion
		
		#region Web Form Designer Generated Code
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}

		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.Button button1;
		protected Welririx.UI.Web.Controls.Button button2;
		protected Welririx.UI.Web.Controls.Grid gAssocAssets;
		protected Welririx.UI.Web.Controls.EditBox ebEffDate;
		protected Welririx.UI.Web.Controls.EditBox ebExpDate;
		/// <summary>
		/// AssetContactApplet and AssetContactCollApplet open this page and load their contact
		/// child applet into the container named uccInformation.
		/// </summary>
		protected Welririx.UI.Web.Controls.UserControlContainer uccInformation;
		protected Welririx.UI.Web.Controls.GroupBox gbContacts;
		/// <summary>
		/// Both applets put their duplicate-contact validation message on ebCapacity.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebCapacity;
		protected Welririx.UI.Web.Controls.EditBox ebUnit;
		protected Welririx.UI.Web.Controls.HTMLComments htmlComments;
		#endregion
	}
}
