/*
 * Code-behind for a search-parameter user control, made of fields for edit boxes, a search range,
 * labels and a container, plus a Load handler with no body. The class is abstract; the markup page
 * derives from it, and ASP.NET binds each same-ID control to these fields. OnInit wires the
 * handler before base initialization.
 */
namespace Welririx.AssetManagement
{
	public abstract class StormMain_Params : System.Web.UI.UserControl
	{
		/// <summary>
		/// ASP.NET fills each field from the markup control with the same ID; renaming one side
		/// alone leaves the field null.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MainTypeFrom;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MainAssetFrom;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MainTypeTo;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MainAssetTo;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_ParLineNo;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MainType;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.Label Label1;
		protected Welririx.UI.Web.Controls.SearchRange SearchRange_1;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_ServiceStatus;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNo;
		protected Welririx.UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected Welririx.UI.Web.Controls.Label lblAddress;

		/// <summary>
		/// The body is empty, so loading runs no code of its own.
		/// </summary>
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
			// Wiring comes before base.OnInit, so the Load subscription exists before any event
			// fires.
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
