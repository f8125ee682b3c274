/*
 * Shows a confirmation page after a maintenance schedule is saved. On load it writes the
 * HTML-encoded SMno and Msg query-string values into lblMSno and lbMessage, so any markup in the
 * URL is shown as text.
 */
namespace Welririx.AssetManagement
{
    #region Using Directives

    using System;
    using System.Web;
    using Welririx.UI.Web;
    using Welririx.UI.Web.Events;
    using Welririx.UI.Web.Controls;
    using Welririx.Core;

    #endregion
    
    public class AfterSaveSchedMaint : Welririx.UI.Web.Controls.Page
    {
        #region UI Members
        
        protected NavigationBar 	NavigationBar1;
		protected Label 			Label1;
		protected Label 			lbMessage;
		protected Label 			lblMSno;
		protected GroupBox 			GroupBox1;
        #endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Both values come from the request URL, so they are encoded before being assigned to
			// the labels.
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
            
            
            
            /// <summary>
            /// Sets the header title here so it is in place before Page_Load runs.
            /// </summary>
            private void InitializeComponent()
            {
                HeaderTitle   = "Create Maintenance Schedule";
                this.Load += new System.EventHandler(this.Page_Load);
            }
 
        #endregion
    }
}
