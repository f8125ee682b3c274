/*
 * Serves as the code-behind base for a panel of search inputs. The protected fields receive the
 * matching controls from the markup, and OnInit hooks an empty Load handler before handing
 * initialisation to the base control. The class is abstract because only the class compiled from
 * the markup, which derives from it, is instantiated.
 */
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
	///Param for StreetSign
	///</summary>
	public abstract class StreetSign_Params : System.Web.UI.UserControl
	{
		/// <summary>
		/// Each field is filled by the control whose ID matches its name. If the ID changes in the
		/// markup, the field stays null; if the type changes, the derived class fails to compile.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SignID;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SignType;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_UnitType;
		protected Welririx.UI.Web.Controls.SearchRange SearchRange_1;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNo;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Ownership;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SupportID;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_IlluminationType;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_BulbType;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_ServiceStatus;
		protected Welririx.UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected Welririx.UI.Web.Controls.Label lblAddress;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// This runs after InitializeComponent, so the Load handler is already attached when
			// the base raises Init and the later phases follow.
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
