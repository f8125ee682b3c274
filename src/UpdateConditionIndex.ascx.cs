/*
 * Page that hosts the inspection-index edit form. ASP.NET binds each protected field to the
 * control whose ID matches its name. UpdateConditionIndexApplet opens this page and handles
 * loading, validation and saving, while the page itself only sets its header title when it loads.
 */
namespace Welririx.AssetManagement
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Welririx.Core;
    using Welririx.UI.Web;
    using Welririx.UI.Web.Controls;
    using Welririx.UI.Web.Events;
    using Welririx.Utils;
    
    public class UpdateConditionIndex : Welririx.UI.Web.Controls.Page
    {
        protected GroupBox GroupBox1;
        protected EditBox conditionIndexEditBox;
        protected EditBox indexDescEditBox;
        protected NavigationBar NavigationBar1;
        protected Button saveButton;
        protected Button button2;
        protected Button cancelButton;
        protected EditBox lowRangeEditBox;
        protected EditBox highRangeEditBox;
        protected EditBox eventNameEditBox;

        private void Page_Load(object sender, EventArgs e)
        {
            // The title is assigned in Page_Load rather than in InitializeComponent, so it is set
            // only when the Load event fires.
            HeaderTitle = "Inspection Index";
        }

        #region Web Form Designer generated code

        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
