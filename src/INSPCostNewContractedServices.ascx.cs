/*
 * Code-behind for a user control holding a cost entry form for contracted services. It declares
 * edit boxes for charge and work ranges, rate, comments, contract details, usage and description,
 * plus budget-number containers, a usage grid, group boxes and add-selected buttons. ASP.NET
 * assigns each protected field the control with the matching ID in the markup. OnInit attaches
 * Page_Load, which is empty, so the control runs no logic of its own here.
 */
using System;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
	public partial class INSPCostNewContractedServices : System.Web.UI.UserControl
	{
		protected Welririx.UI.Web.Controls.EditBox editBoxExtraItemChargeFrom;
		protected Welririx.UI.Web.Controls.EditBox editBoxExtraItemChargeTo;
		protected Welririx.UI.Web.Controls.GridColumn gcRate;
		protected Welririx.UI.Web.Controls.TextButton textButtonAddSelected;
		protected Welririx.UI.Web.Controls.Button buttonAddSelected;
		protected Welririx.UI.Web.Controls.EditBox editboxChargeTo;
		protected Welririx.UI.Web.Controls.EditBox editboxChargeFrom;
		protected Welririx.UI.Web.Controls.EditBox editboxWorkTo;
		protected Welririx.UI.Web.Controls.EditBox editboxWorkFrom;
		protected Welririx.UI.Web.Controls.EditBox ebRate;
		protected Welririx.UI.Web.Controls.EditBox editboxComments;
		/// <summary>
		/// Hosts a nested user control for the destination budget number, with lblDestBudgetNum as
		/// its caption. The source pair below works the same way.
		/// </summary>
		protected Welririx.UI.Web.Controls.UserControlContainer uccDestBudgetNum;
		protected Welririx.UI.Web.Controls.Label lblDestBudgetNum;
		protected Welririx.UI.Web.Controls.UserControlContainer uccSourceBudgetNum;
		protected Welririx.UI.Web.Controls.Label lblSourceBudgetNum;
		protected Welririx.UI.Web.Controls.GroupBox GroupBoxProfessional1;
		protected Welririx.UI.Web.Controls.EditBox ebReference;
		protected Welririx.UI.Web.Controls.EditBox ebSubsection;
		protected Welririx.UI.Web.Controls.EditBox ebSection;
		protected Welririx.UI.Web.Controls.EditBox ebContractor;
		protected Welririx.UI.Web.Controls.EditBox ebContract;
		protected Welririx.UI.Web.Controls.Grid gridProfessionalUsage;
		protected Welririx.UI.Web.Controls.EditBox ebUsage;
		protected Welririx.UI.Web.Controls.EditBox ebDescription;
		protected Welririx.UI.Web.Controls.GroupBox groupCostExtraItem2;

		/// <summary>
		/// The handler is attached in InitializeComponent but has an empty body.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) {}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so the Load handler is attached before
			// the base class raises Init.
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
