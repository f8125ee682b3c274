/*
 * Shows a confirmation page after a group maintenance schedule is saved. On load it copies the
 * SMno and Msg query-string values into two labels, HTML-encoding each so that any markup in the
 * URL is shown as text.
 */
namespace Welririx.AssetManagement
{

    #region Using Directives

	using System;
	using System.Web;
	using Welririx.UI.Web.Controls;

    #endregion

	public class AfterSaveGroupSchedMaint : Welririx.UI.Web.Controls.Page
    {
    	/*
		** UI Members
		*/
		
		protected NavigationBar 	NavigationBar1;
		protected Label 			Label1;
		protected Label 			lbMessage;
		protected Label 			lblMSno;
		protected GroupBox 			GroupBox1;
        

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing parameter yields null from QueryString, and the label then shows no text.
			lblMSno.Text	= HttpUtility.HtmlEncode(Request.QueryString["SMno"]);
			lbMessage.Text	= HttpUtility.HtmlEncode(Request.QueryString["Msg"]);
		}
        
        #region Web Form Designer generated code
        
            override protected void OnInit(System.EventArgs e)
            {
                //
                // CODEGEN: This call is required by the ASP.NET Web Form Designer.
                //
                InitializeComponent();
                base.OnInit(e);
            }
            
            private void InitializeComponent()
            {
		        HeaderTitle   = "Create Group Maintenance Schedule";
                this.Load += new System.EventHandler(this.Page_Load);
            }
        
        #endregion
    }
}
