/*
 * Code-behind for a building search parameters user control. ASP.NET assigns the protected fields
 * from the markup controls that have matching IDs, and no logic here reads them.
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
	///		Summary description for Building_Params_2.
	///		
	///		Code Behind file for Building_Params
	///		
	///		Elements Located Here
	///		---------------------
    /// 
    ///		Search Search Edit boxes, used to search subsequently
	/// </summary>
    /// <UMLName></UMLName>
	public abstract class Building_Params : System.Web.UI.UserControl
	{
		/// <summary>
		/// These fields are only declared here. Each name must match a control ID in the markup for
		/// ASP.NET to fill it.
		/// </summary>
		protected Welririx.UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected Welririx.UI.Web.Controls.Label lblAddress;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.SearchRange SearchRange_1;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_ServiceStatus;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_BuildingID;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_BuildingType;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNo;

		#region constants


		#endregion

		#region Events

		/// <summary>
		/// The body is empty, so the Load handler wired in InitializeComponent has no effect.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region Web Form Designer generated code

		protected override void OnInit(EventArgs e)
		{
			// InitializeComponent runs before base.OnInit, so Load is subscribed before the base
			// initialization.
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
