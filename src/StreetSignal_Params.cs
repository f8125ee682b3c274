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
	///Param for StreetSignal
	///</summary>
	public abstract class StreetSignal_Params : System.Web.UI.UserControl
	{
		/// <summary>
		/// ASP.NET binds each field to the control whose ID equals the field name. A rename on only
		/// one side leaves the field null.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SignalID;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_UnitType;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Area;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_District;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_CabinetConstruction;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_MapNo;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_SubArea;
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Location;
		protected Welririx.UI.Web.Controls.UserControlContainer UserControlContainer2;
		protected Welririx.UI.Web.Controls.Label lblAddress;

		/// <summary>
		/// This is empty, but it runs on each request because InitializeComponent attaches it to
		/// Load.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// The derived control inherits this override, which wires Load before the Init event.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Calling this after InitializeComponent ensures the Load handler is attached first.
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
