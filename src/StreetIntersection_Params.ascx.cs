namespace Welririx.AssetManagement
{
	/// <summary>
	/// Abstract: the .ascx-generated class inherits it. Load the panel through the .ascx, not with
	/// new.
	/// </summary>
	public abstract class StreetIntersection_Params : System.Web.UI.UserControl
	{
		/// <summary>
		/// Each field binds to the markup control with the same ID. A missing ID leaves its field
		/// null.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_IntersectionID;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_UnitType;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNo;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;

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
			// Follows InitializeComponent, so the Load handler is in place before Init is raised.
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
