#region

using System;
using System.Web;
using System.Web.SessionState;

using Welririx.Common;
using Welririx.Core;
using Welririx.Core.Configuration;
using Welririx.Core.Business;
using Welririx.AddressManagement;
using Welririx.DBHelper;

using Welririx.UI.Web.Controls;

#endregion

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Summary description for AssetControlLookupStreetSegment.
    /// </summary>
    public abstract class AssetControlLookup_StreetSegment : System.Web.UI.UserControl
    {
        /// <summary>
        /// The fields are bound to controls declared in the .ascx by their ID, so a name can only
        /// change together with the markup.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebMainAsset2;
        protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
        protected Welririx.UI.Web.Controls.EditBox ebStreetID;
        protected Welririx.UI.Web.Controls.EditBox ebDescription;
        protected Welririx.UI.Web.Controls.EditBox ebUnitType;
        protected Welririx.UI.Web.Controls.DropDownBox ddbStatus;
        protected Welririx.UI.Web.Controls.GridColumn gridColumn4;
        protected Welririx.UI.Web.Controls.GridColumn gridColumn5;
        protected Welririx.UI.Web.Controls.UserControlContainer AddressUCC1;
        protected Welririx.UI.Web.Controls.Label lbAddress;
        protected Welririx.UI.Web.Controls.Grid gdSearch;
        protected Welririx.UI.Web.Controls.MapDrawer MapDrawer1;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        /// <summary>
        /// The Load handler is wired before base.OnInit runs, so it is in place before the load
        /// phase.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// This handler is empty, so all behaviour of this lookup comes from the markup and its
        /// controls.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
