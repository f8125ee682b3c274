namespace Welririx.AssetManagement
{
	using System;
	using Welririx.Core;
	using Welririx.UI.Web;
    using Welririx.UI.Web.Controls;
	using System.Web.SessionState;
	
	/// <summary>
	/// Code-behind for the address pop-up user control; the search itself is driven by
	/// AssetControl_AddressPopUpApplet.
	/// </summary>
	public class AssetControl_AddressPopUp1 : System.Web.UI.UserControl
	{
		/// <summary>
		/// Protected fields are bound by ASP.NET to controls of the same ID in the markup, so
		/// renaming one breaks that binding.
		/// </summary>
		protected Welririx.UI.Web.Controls.SearchGridLayout SearchGridLayout1;
        protected Welririx.UI.Web.Controls.UserControlContainer UserControlContainer1;
        protected Welririx.UI.Web.Controls.Label lbAddress;
        protected Welririx.UI.Web.Controls.UserControlContainer AddressUCC1;
        protected Welririx.UI.Web.Controls.Grid gdSearch;
		protected Welririx.UI.Web.Controls.SearchGridLayout SglAssetPopUp;
		protected Welririx.UI.Web.Controls.Grid Grid1;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so handlers are in place before the
		/// control's Init event fires.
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
		}
		#endregion
	}
}
