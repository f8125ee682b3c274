using System;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement	
{
	public partial  class EventNames : Welririx.UI.Web.Controls.Page
	{
		protected   Welririx.UI.Web.Controls.Grid		calcGrid;
		protected   Welririx.UI.Web.Controls.GridColumn		gridHandlerKey;
		protected   Welririx.UI.Web.Controls.NavigationBar	NavigationBar1;
		protected   Welririx.UI.Web.Controls.Button 		selectButton;
		protected   Welririx.UI.Web.Controls.Button 		cancelButton;
		protected   Welririx.UI.Web.Controls.Button 		button1;
		protected   Welririx.UI.Web.Controls.GridColumn		gridHandlerName;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Exposes the grid so EventNamesApplet can fill it and set its key column.
		/// </summary>
		public Grid SelectionGrid
		{
			get
			{
				return calcGrid;
			}				
		}
		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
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
