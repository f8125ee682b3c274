/*
 * Code-behind for a manhole search parameters control. It declares the edit boxes, search range,
 * labels and container that ASP.NET sets from the markup by ID, and registers an empty Load
 * handler.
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
	///		Summary description for IndustrialWasteManhole_Params_1.
	///		
	///		Code Behind file for IndustrialWasteManhole_Params
	///		
	///		Elements Located Here
	///		---------------------
    /// 
    ///		Search Search Edit boxes, used to search subsequently
	/// </summary>
    /// <UMLName></UMLName>
	public abstract class IndustrialWasteManhole_Params : System.Web.UI.UserControl
	{
		/// <summary>
		/// These are declarations only. A field is set only when its name matches a control ID in
		/// the markup.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_ManholeID;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_UnitType;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District;
		protected Welririx.UI.Web.Controls.Label Label1;
		protected Welririx.UI.Web.Controls.SearchRange SearchRange_1;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_ServiceStatus;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNumber;
		protected Welririx.UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected Welririx.UI.Web.Controls.Label lblAddress;

		#region constants


		#endregion

		#region Events

		/// <summary>
		/// Empty, so handling Load changes nothing.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region Web Form Designer generated code

		protected override void OnInit(EventArgs e)
		{
			// InitializeComponent runs ahead of base.OnInit so Load is subscribed first.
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
