namespace Welririx.AssetManagement
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.ComponentModel;

	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
	using Welririx.Utility;


	///<summary>
	///	Code-Behind class for the RailSegment_Params Control.
	///</summary>
	public abstract class RailSegment_Params : System.Web.UI.UserControl
	{

		/// <summary>
		/// Each field binds by ID to a control in the .ascx markup; renaming one needs the markup
		/// changed to match.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_RailID;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SegmentID;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_ParLineNum;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_UnitType;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNo;
		/// <summary>
		/// Label1 and Label3 use the standard WebControls Label, unlike the Welririx controls around
		/// them, so their API differs.
		/// </summary>
		protected System.Web.UI.WebControls.Label Label1;
		protected Welririx.UI.Web.Controls.SearchRange SearchRange_1;
		protected System.Web.UI.WebControls.Label Label3;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_BaseType;
		/// <summary>
		/// This panel carries two ranges, SearchRange_1 and SearchRange_2; neither is used in this
		/// class.
		/// </summary>
		protected Welririx.UI.Web.Controls.SearchRange SearchRange_2;
		/// <summary>
		/// ebRailDesc breaks the SearchEdit_ naming used by the other fields; code looking fields
		/// up by that prefix will miss it.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebRailDesc;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_ServiceStatus;

		/// <summary>
		/// Empty handler kept because InitializeComponent subscribes it to Load.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{

		}


		/// <summary>
		/// Handlers are wired in InitializeComponent before base.OnInit runs.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// 
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// base.OnInit must still run so the Init event fires.
			base.OnInit(e);
		}

		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		///		<summary>
		///</summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}

	
	}	
}
