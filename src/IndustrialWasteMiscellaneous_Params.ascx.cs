/*
 * Code-behind for a miscellaneous-asset search parameters control. It declares search controls,
 * including an ownership box, for ASP.NET to fill by ID from the markup, and wires an empty Load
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
	///		Summary description for IndustrialWasteMiscellaneous_Params_1.
	///		
	///		Code Behind file for IndustrialWasteMiscellaneous_Params
	///		
	///		Elements Located Here
	///		---------------------
    /// 
    ///		Search Search Edit boxes, used to search subsequently
	/// </summary>
    /// <UMLName></UMLName>
	public abstract class IndustrialWasteMiscellaneous_Params : System.Web.UI.UserControl
	{
		/// <summary>
		/// These fields carry no logic here. Each one is set only if the markup has a control with
		/// the same ID.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MiscID;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MiscType;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area;
		protected Welririx.UI.Web.Controls.Label Label1;
		protected Welririx.UI.Web.Controls.SearchRange SearchRange_1;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Ownership;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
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
			// The Load handler is subscribed before base initialization runs.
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
