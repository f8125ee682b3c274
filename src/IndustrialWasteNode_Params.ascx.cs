/*
 * Code-behind for a node search parameters control. It holds control fields that ASP.NET assigns
 * from the markup by ID and wires an empty Load handler during OnInit.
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
	///		Summary description for IndustrialWasteNode_Params_1.
	///		
	///		Code Behind file for IndustrialWasteNode_Params
	///		
	///		Elements Located Here
	///		---------------------
    /// 
    ///		Search Search Edit boxes, used to search subsequently
	/// </summary>
    /// <UMLName></UMLName>
	public abstract class IndustrialWasteNode_Params : System.Web.UI.UserControl
	{
		/// <summary>
		/// These are declared only. A field stays null unless the markup has a control with a
		/// matching ID.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_NodeID;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_NodeType;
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
		/// Nothing runs on load; this exists only as the Load handler.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region Web Form Designer generated code

		protected override void OnInit(EventArgs e)
		{
			// InitializeComponent runs first so Load is subscribed before base.OnInit.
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
