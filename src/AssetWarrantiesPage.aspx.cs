using System;
using System.Web;
using System.Web.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Security;
using Welririx.Localization;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Code-behind for the warranty list window opened by AssetWarrantiesApplet.
	/// </summary>
	public class AssetWarrantiesPage : Welririx.UI.Web.Controls.Page
	{
    protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
    protected Welririx.UI.Web.Controls.Button button1;
    protected Welririx.UI.Web.Controls.Button button2;
    /// <summary>
    /// The grid ID gWarranty must match the lookups in AssetWarrantiesApplet.
    /// </summary>
    protected Welririx.UI.Web.Controls.Grid gWarranty;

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
