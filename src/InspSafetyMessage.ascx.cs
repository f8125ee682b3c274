namespace Welririx.AssetManagement
{
	#region Using directives

	using System;
	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.Core.Data;
	using Welririx.ExceptionManagement;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;

	#endregion


	/// <summary>
	///		User control holding the inspection safety message grid.
	/// </summary>
	public class InspSafetyMessage : System.Web.UI.UserControl
	{
		/// <summary>
		/// Field names match the grid and column IDs in the markup so the page can bind them;
		/// renaming one here alone leaves it null.
		/// </summary>
		protected Grid gdSafetyMessage;
		protected Welririx.UI.Web.Controls.GridColumn gcCode;
		protected Welririx.UI.Web.Controls.GridColumn gcComments;
		protected Welririx.UI.Web.Controls.GridColumn gcSafetyMessageKey;
		protected Welririx.UI.Web.Controls.GridColumn gcAssetType;
		protected Welririx.UI.Web.Controls.GridColumn gcInspectionType;
		protected Welririx.UI.Web.Controls.GridColumn gcInspectionSource;
		protected Welririx.UI.Web.Controls.GridColumn gcSortOrder;
		protected Welririx.UI.Web.Controls.GridColumn gcExpireDate;

		/// <summary>
		/// Event handler for Page Load event.
		/// </summary>
		/// <param name="sender">Event source.</param>
		/// <param name="e">Standard event args.</param>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}	
		
		/// <summary>
		/// Overrides OnInit(), sets up event handlers, etc.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			// Handlers are wired before base.OnInit so that the Load handler is registered before
			// any later stage of the page cycle runs.
			InitializeComponent();
			base.OnInit(e);
		}


		/// <summary>
		/// Wire up event handlers.
		/// </summary>
		private void InitializeComponent() 
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}


	}
}
