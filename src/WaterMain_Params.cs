/*
 * Supplies the code-behind base for a water-main search panel. Its protected fields cover labels,
 * a container, a range control and edit boxes, including From and To pairs for MainType and
 * MainAsset, all bound by ID from the markup. Its only logic subscribes the empty Page_Load during
 * OnInit.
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
	///Param for WaterMain
	///</summary>
	public abstract class WaterMain_Params : System.Web.UI.UserControl
	{
		protected Welririx.UI.Web.Controls.Label Label1;
		protected Welririx.UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected Welririx.UI.Web.Controls.Label lblAddress;
		/// <summary>
		/// MainTypeTo and MainAssetTo pair with MainTypeFrom and MainAssetFrom further down. Field
		/// order does not matter for binding; only each name matching a markup ID does.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MainTypeTo;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MainAssetTo;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_ParLineNo;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MainType;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_ServiceStatus;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNo;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MainTypeFrom;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MainAssetFrom;
		protected Welririx.UI.Web.Controls.SearchRange SearchRange_1;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent must stay ahead of base.OnInit so that event wiring is complete
		/// before the Init event reaches other listeners.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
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
