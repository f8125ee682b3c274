using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.Utility;
using Welririx.UI.Web;
using Welririx.Security.Authentication;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
	///<summary>
	///Param for Street Appurtenance
	///</summary>
	public abstract class StreetAppurtenance_Params : System.Web.UI.UserControl
	{
		/// <summary>
		/// ASP.NET assigns each protected field from the child control whose ID matches the field
		/// name. If only one side is renamed, the field stays null and throws when used.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_AppID;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_AppType;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.Label Label1;
		protected Welririx.UI.Web.Controls.SearchRange SearchRange_1;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Ownership;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNo;
		protected Welririx.UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected Welririx.UI.Web.Controls.Label lblAddress;

		/// <summary>
		/// This is empty, but InitializeComponent subscribes it to Load, so page-load logic for
		/// this panel belongs here.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// The class is abstract, so it is used only through a derived page class. That class
		/// inherits this override.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Calling this after InitializeComponent means the Load handler is already attached
			// when the Init event is raised.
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
