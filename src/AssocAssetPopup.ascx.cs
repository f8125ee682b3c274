using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Security;
using Welririx.Localization;

namespace Welririx.AssetManagement
{
 	/// <summary>
 	/// Popup control for choosing an associated asset through a search grid.
 	/// </summary>
 	public class AssocAssetPopup : System.Web.UI.UserControl
	{
    protected Welririx.UI.Web.Controls.Grid gAssetPopup;
    protected Welririx.UI.Web.Controls.UserControlContainer AddressUCC1;
    protected Welririx.UI.Web.Controls.AssetControl acAssocAsset;
    protected Welririx.UI.Web.Controls.EditBox ebDescription;
    protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
    protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
    protected Welririx.UI.Web.Controls.GridColumn gcParLineNo;
    protected Welririx.UI.Web.Controls.SearchGridLayout AssetPopup;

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
