/*
 * Code-behind for the warranty info viewer page. ASP.NET fills the protected fields below with the
 * page-markup controls that have matching IDs. OnInit runs InitializeComponent, which sets the
 * viewer header title and hooks the empty Page_Load, and then hands over to the base page's own
 * initialisation.
 */
using System;
using System.Web;
using System.Web.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Security;
using Welririx.Localization;

namespace Welririx.AssetManagement
{
	public class AssetWarrantVIewer : Welririx.UI.Web.Controls.InfoViewerPage
	{
    protected Welririx.UI.Web.Controls.Grid gAssocAssets;
    protected Welririx.UI.Web.Controls.Button button1;
    protected Welririx.UI.Web.Controls.Button button2;
    protected Welririx.UI.Web.Controls.GroupBox gbPerfInds;
    protected Welririx.UI.Web.Controls.EditBox ebNumber;
    protected Welririx.UI.Web.Controls.EditBox ebType;
    protected Welririx.UI.Web.Controls.EditBox ebMfg;
    protected Welririx.UI.Web.Controls.EditBox ebEffDate;
    protected Welririx.UI.Web.Controls.EditBox ebExpDate;
    protected Welririx.UI.Web.Controls.HTMLComments htmlDetails;
    protected Welririx.UI.Web.Controls.UserControlContainer uccInformation;
    protected Welririx.UI.Web.Controls.Button button3;
    protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;

    private void Page_Load(object sender, System.EventArgs e)
    {
    }

    #region Web Form Designer generated code
    override protected void OnInit(EventArgs e)
    {
      //
      // CODEGEN: This call is required by the ASP.NET Web Form Designer.
      //
      InitializeComponent();
      // Base initialisation runs after InitializeComponent, so HeaderTitle and the Load handler
      // are already set when the base InfoViewerPage initialises.
      base.OnInit(e);
    }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
    {    
      HeaderTitle = "Asset Warranty InfoViewer";
      this.Load += new System.EventHandler(this.Page_Load);

    }
    #endregion
	}
}
