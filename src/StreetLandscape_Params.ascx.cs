namespace Welririx.AssetManagement
{
	/// <summary>
	/// Abstract: instances come from the class generated for the .ascx. Never use new.
	/// </summary>
	public abstract class StreetLandscape_Params : System.Web.UI.UserControl
	{
        /// <summary>
        /// SearchEdit_AppID and SearchEdit_AppType bind by exact ID to the markup controls. Rename
        /// both sides together or the field stays null.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox SearchEdit_AppID;
        protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description;
        protected Welririx.UI.Web.Controls.EditBox SearchEdit_AppType;
        protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area;
        protected Welririx.UI.Web.Controls.EditBox SearchEdit_District;
        protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNo;
        protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
        protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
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
			// Runs after InitializeComponent, so the Load handler is wired before Init is raised.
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
