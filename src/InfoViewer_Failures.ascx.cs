/*
 * Code-behind for a user control showing failure figures, with a label, failure count, days box
 * and unit type box for each of four periods named in the field names, plus a failures grid. The
 * class is abstract, so it is only used through the class ASP.NET builds from the markup, which
 * assigns each protected field the control with the matching ID. OnInit attaches an empty
 * Page_Load, so the control holds no behaviour of its own.
 */
using System;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
	public abstract partial class InfoViewer_Failures : System.Web.UI.UserControl
	{
		protected Welririx.UI.Web.Controls.Label LBFailures;
		protected Welririx.UI.Web.Controls.Label LBMTBFDays;
		protected Welririx.UI.Web.Controls.Label LBMTBFUnitType;
		protected Welririx.UI.Web.Controls.Label LB10Years;
		protected Welririx.UI.Web.Controls.Label LB5Years;
		protected Welririx.UI.Web.Controls.Label LB12Months;
		protected Welririx.UI.Web.Controls.Label LB6Months;
		protected Welririx.UI.Web.Controls.EditBox EB6MoFailure;
		protected Welririx.UI.Web.Controls.EditBox EB5YrFailure;
		protected Welririx.UI.Web.Controls.EditBox EB10YrFailure;
		protected Welririx.UI.Web.Controls.EditBox EB12MoFailure;
		protected Welririx.UI.Web.Controls.EditBox EB6MoDays;
		protected Welririx.UI.Web.Controls.EditBox EB12MoDays;
		protected Welririx.UI.Web.Controls.EditBox EB5YrDays;
		protected Welririx.UI.Web.Controls.EditBox EB10YrDays;
		protected Welririx.UI.Web.Controls.EditBox EB6MoType;
		protected Welririx.UI.Web.Controls.EditBox EB12MoType;
		protected Welririx.UI.Web.Controls.EditBox EB5YrType;
		protected Welririx.UI.Web.Controls.Grid gFailures;
		/// <summary>
		/// Declared apart from the other type boxes, but it belongs to the ten-year row alongside
		/// LB10Years, EB10YrFailure and EB10YrDays.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox EB10YrType;

		private void Page_Load(object sender, System.EventArgs e)	{}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
