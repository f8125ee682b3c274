/*
 * Code-behind for the light bracket setup page. It sets the page header title and hooks an empty
 * Page_Load handler before base initialisation runs.
 */
namespace Welririx.AssetManagement
{
  using System;
  using System.Web;
  using System.Web.UI.WebControls;
  using System.Web.UI.HtmlControls;
  using Welririx.Core;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
  using Welririx.UI.Web.Events;

	/// <summary>
	/// Summary description for LightBracketSetup.
	/// </summary>
	public class LightBracketSetup : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;

    private void Page_Load(object sender, System.EventArgs e)
		{
    }

		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
    
		private void InitializeComponent()
		{    
      this.HeaderTitle = "Light Bracket Setup";
      this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
