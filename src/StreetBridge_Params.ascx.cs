namespace Welririx.AssetManagement
{
	/// <summary>
	/// Abstract: the .ascx-generated class inherits it and is the one instantiated. Load it through
	/// the .ascx.
	/// </summary>
	public abstract class StreetBridge_Params : System.Web.UI.UserControl
	{
		/// <summary>
		/// Fields bind to markup controls by exact ID. The two FunctionalClass boxes are separate
		/// controls, and each needs its own ID.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_BridgeID;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_UnitType;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_ServiceType;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNo;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_FunctionalClassOver;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_FunctionalClassUnder;
		protected Welririx.UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected Welririx.UI.Web.Controls.Label lblAddress;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		protected override void OnInit(System.EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Comes after InitializeComponent, so the Load handler is attached before Init is
			// raised.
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
		#endregion
	}
}
