/*
 * Abstract code-behind holding the same control fields as the Main layout, minus EditBox1 and plus
 * ebParLineNo. ASP.NET fills these fields from controls with the same IDs in markup that inherits
 * this class. Its only behaviour is an empty Load handler.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Formats;
using Welririx.UI.Web.Control;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    public abstract class AssetControlLookup_MainPar : UserControl
    {
        protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
        protected Welririx.UI.Web.Controls.EditBox ebDescription;
        /// <summary>
        /// ebUnitType and ddbStatus carry the names that the lookup applet's FindControl and
        /// GetDecoratedName strings refer to.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebUnitType;
        protected Welririx.UI.Web.Controls.DropDownBox ddbStatus;
        protected Welririx.UI.Web.Controls.EditBox ebMainAssetType1;
        protected Welririx.UI.Web.Controls.EditBox ebMainAssetID1;
        protected Welririx.UI.Web.Controls.EditBox ebMainAssetType2;
        protected Welririx.UI.Web.Controls.EditBox ebMainAssetID2;
        protected Welririx.UI.Web.Controls.EditBox ebParLineNo;
        protected Welririx.UI.Web.Controls.UserControlContainer AddressUCC1;
        protected Welririx.UI.Web.Controls.Label lbAddress;
        protected Welririx.UI.Web.Controls.Grid gdSearch;
        protected Welririx.UI.Web.Controls.MapDrawer MapDrawer1;

        private void Page_Load(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Attaching Page_Load during Init means it is already in place when Load fires.
        /// </summary>
        protected override void OnInit( EventArgs e )
        {
            InitializeComponent();
            base.OnInit( e );
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
