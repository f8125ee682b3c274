/*
 * Code-behind for a backflow preventer search parameters control. Its search edit boxes, search
 * range, labels and container are declared for ASP.NET to fill from the markup, and it adds no
 * search logic.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Welririx.AssetManagement
{
	/// <summary>
	///		Summary description for IndustrialWasteBackflowPreventer_Params_1.
	///		
	///		Code Behind file for IndustrialWasteBackflowPreventer_Params
	///		
	///		Elements Located Here
	///		---------------------
    /// 
    ///		Search Search Edit boxes, used to search subsequently
	/// </summary>
    /// <UMLName></UMLName>
	public abstract class IndustrialWasteBackflowPreventer_Params : System.Web.UI.UserControl
	{
		/// <summary>
		/// Each field is assigned only when the markup has a control with the same ID; otherwise it
		/// stays null.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_BackflowID;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_BackflowType;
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

		#region constants


		#endregion

		#region Events

		/// <summary>
		/// Empty handler, attached to Load in InitializeComponent.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region Web Form Designer generated code

		protected override void OnInit(EventArgs e)
		{
			// The Load handler is attached before base.OnInit runs.
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}

		#endregion
	}
}
