namespace Welririx.AssetManagement
{
	using System;
	
	using Welririx.UI.Web.Controls;

	/// <summary>
	///		Summary description for WorkOrderDue.
	/// </summary>
	public class WorkOrderDuePage : Page
	{
		/// <summary>
		/// Designer-declared controls for the modal due-date dialog.
		/// </summary>
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.Label Label1;
		protected Welririx.UI.Web.Controls.Button button1;
		protected Welririx.UI.Web.Controls.Button button2;
		protected Welririx.UI.Web.Controls.EditBox theDateBox;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Exposes the date box so WorkOrderDueDateApplet can fill in today's date when the dialog
		/// opens.
		/// </summary>
		public EditBox dateBox
		{
			get{ return theDateBox;}
		}
		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs first so the Load handler is attached before base
		/// initialisation.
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
