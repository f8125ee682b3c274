/*
 * Code-behind for a backflow search-parameter control that binds its markup controls to protected
 * fields and attaches a Load handler during Init; no search logic lives here.
 */
namespace Welririx.AssetManagement
{

	public abstract class ParkWaterBackflow_Params : System.Web.UI.UserControl
	{
		#region Auto-generated fields
		 
		/// <summary>
		/// Set by ASP.NET only when a markup control carries this exact ID, so a field and its ID
		/// must be renamed together.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_BackflowID;
		    
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_Description;
		    
		protected Welririx.UI.Web.Controls.EditBox SearchEdit_BackflowType;
		    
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
            
		#endregion
           
		/// <summary>
		/// Subscribed in InitializeComponent; the empty body leaves the load step doing nothing.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
             
		protected override void OnInit(System.EventArgs e)
		{
			 
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Runs after the handler is wired, so the base Init step and its subscribers follow
			// the subscription.
			base.OnInit(e);
		}
             
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(Page_Load);
		}
	}
}
