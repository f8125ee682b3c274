using System;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web;
using Welririx.WorkManagement;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// Search pane for the asset's work orders, hosted by AssetWorkOrdersApplet.
  /// </summary>
  public class AssetWorkOrderPane : System.Web.UI.UserControl
  {
    /// <summary>
    /// ActvityDefnPopupClosed finds this box by an ID that ends with "ebActivity".
    /// </summary>
    protected Welririx.UI.Web.Controls.EditBox ebActivity;
    protected Welririx.UI.Web.Controls.EditBox ebWONumber;
    protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
    protected Welririx.UI.Web.Controls.Button button1;
    protected Welririx.UI.Web.Controls.Button button2;
    protected Welririx.UI.Web.Controls.Button button3;
    protected Welririx.UI.Web.Controls.GridColumn gcCompletedDateTime;
    protected Welririx.UI.Web.Controls.SearchGridLayout WorkOrderSearch;
    protected Welririx.UI.Web.Controls.SearchRange srScheduledDateTime;
    protected Welririx.UI.Web.Controls.SearchRange srCompletedDateTime;
    protected Welririx.UI.Web.Controls.Grid gdSearch;

    private void Page_Load(object sender, System.EventArgs e)
    {
    }

    #region Web Form Designer generated code
    /// <summary>
    /// InitializeComponent runs before base.OnInit so Page_Load is wired before the base page
    /// initialises.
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
