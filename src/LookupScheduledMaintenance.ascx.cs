/*
 * Code-behind for the scheduled maintenance lookup user control. Its protected fields are the
 * grid, columns, edit boxes, drop-downs, menu commands, button and asset control that the ASP.NET
 * page framework assigns from the markup by matching IDs. It holds no search logic of its own. It
 * exposes the roadway type drop-down through a read-only property, and during initialization it
 * attaches an empty Load handler before the base initialization runs.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Cache;
using Welririx.Search;
using Welririx.UI.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.WebUtils;
using Welririx.Core.Collections;
using Welririx.Core.Extensions;
using Welririx.CoreUtils;
using Welririx.IO;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Abstract, so it serves only as the base of the class ASP.NET generates from the .ascx
    /// markup, and that generated class is what gets instantiated.
    /// </summary>
    public abstract class LookupScheduledMaintenance : System.Web.UI.UserControl
    {
        protected GroupBox GBWaterHydrantLookup;
        protected Grid gdSearch;
        protected EditBox ebDescription;
        protected NavigationBar NavigationBar1;
        protected SearchGridLayout SearchGridLayout1;
        protected DropDownBox ddbRoadwayType;
        protected DropDownBox ddbCriteria1Type;
        protected DropDownBox ddbCriteria2Type;
        protected DropDownBox ddbCriteria3Type;
        protected DropDownBox ddbCriteria4Type;
        protected DropDownBox ddbFeatureType1;
        protected DropDownBox ddbFeatureType2;
        protected DropDownBox ddbFeatureType3;
        protected DropDownBox ddbFeatureType4;
        protected DropDownItem dropDownItem1;
        protected DropDownItem dropDownItem2;
        protected DropDownItem dropDownItem3;
        protected DropDownItem dropDownItem4;
        protected EditBox ebCrit1;
        protected EditBox ebCrit2;
        protected EditBox ebCrit3;
        protected EditBox ebCrit4;
        protected GridColumn gridColumn4;
        protected GridColumn gridColumn5;
        protected EditBox RWlineageFrom;
        protected EditBox RWlineageTo;
        protected DropDownBox ddbLineageFromUOM;
        protected DropDownBox ddbLineageToUOM;
        protected GridColumn fromFt;
        protected GridColumn toFt;
        protected EditBox ebUSMKey;
        protected EditBox EditBox1;
        protected EditBox EditBox2;
        protected EditBox EditBox3;
        protected EditBox EditBox4;
        protected EditBox EditBox5;
        protected EditBox EditBox6;
        protected Button button1;
        protected MenuCommand menuCommand1;
        protected MenuCommand menuCommand2;
        protected AssetControl ACAsset;
        protected GridColumn smAsset;
        protected GridColumn smRescheduleBy;
        protected GridColumn smNextScheduled;
        protected GridColumn smLastCompleted;
        protected EditBox ebRWID;

        /// <summary>
        /// Attached to the Load event by InitializeComponent; it has no body, so loading the
        /// control does nothing here.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Read-only access to the roadway type drop-down for code outside this control, which
        /// cannot reach the protected field directly.
        /// </summary>
        public DropDownBox RWTypesDDB
        {
            get
            {
                return ddbRoadwayType;
            }
        }
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent comes first so the Load handler is attached before base.OnInit,
            // and so before the Load event fires later in the page lifecycle.
            base.OnInit(e);
        }

        /// <summary>
        ///        Required method for Designer support - do not modify
        ///        the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);

        }

    }
}
