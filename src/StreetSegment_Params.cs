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
	///Param for StreetSegment
	///</summary>
	public abstract class StreetSegment_Params : System.Web.UI.UserControl
	{
		/// <summary>
		/// Fields are bound by matching control ID. The declared type must also be compatible with
		/// the control's actual type, or the assignment fails at run time.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_StreetID;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SegmentID;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_UnitType;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNo;
		/// <summary>
		/// These labels use the standard WebForms Label type, unlike the Welririx Label used by the
		/// other panels. Changing the field type means changing the control's type to match.
		/// </summary>
		protected System.Web.UI.WebControls.Label Label1;
		protected Welririx.UI.Web.Controls.SearchRange SearchRange_1;
		protected System.Web.UI.WebControls.Label Label2;
		protected Welririx.UI.Web.Controls.SearchRange SearchRange_2;
		protected System.Web.UI.WebControls.Label Label3;
		protected Welririx.UI.Web.Controls.SearchRange SearchRange_3;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SurfaceType;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_BaseType;
		protected Welririx.UI.Web.Controls.EditBox ebStreetDescription;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_ServiceStatus;

		/// <summary>
		/// This is empty, but InitializeComponent attaches it to Load, so any code added here runs
		/// on every request.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// The base class is abstract, so this wiring reaches each concrete panel through
		/// inheritance.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Calling this after InitializeComponent keeps the Load handler attached before the
			// Init event is raised.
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
