/*
 * Code-behind for a main search parameters control. It declares the search controls, including
 * from and to pairs for main type and asset, which ASP.NET fills by ID from the markup, and wires
 * an empty Load handler.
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
	///		Summary description for IndustrialWasteMain_Params_1.
	///		
	///		Code Behind file for IndustrialWasteMain_Params
	///		
	///		Elements Located Here
	///		---------------------
    /// 
    ///		Search Search Edit boxes, used to search subsequently
	/// </summary>
    /// <UMLName></UMLName>
	public abstract class IndustrialWasteMain_Params : System.Web.UI.UserControl
	{
		/// <summary>
		/// The from and to type and asset boxes are declared like the other fields; no code here
		/// pairs or compares them.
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
		/// <summary>
		/// Each field is filled only from a markup control with the same ID; otherwise it stays
		/// null.
		/// </summary>
		protected Welririx.UI.Web.Controls.Label lblAddress;

		#region constants


		#endregion

		#region Events

		/// <summary>
		/// Empty handler, subscribed to Load by InitializeComponent.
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
