namespace Welririx.AssetManagement
{
    #region Using Directives
    using System;
    using System.Web.UI;
    using Welririx.Core;
    using Welririx.Utils;
    using Welririx.UI.Web;
    using Welririx.UI.Web.Controls;
    using Welririx.UI.Web.Events;
    using Welririx.AddressApplet;
    #endregion
    
    /// <summary>
    /// Storage unit search parameters; fields are matched to markup controls by name, so field
    /// names and control IDs must stay in step.
    /// </summary>
    public abstract class WaterStorageUnit_Params : UserControl
    {
        protected EditBox SearchEdit_StorageUnitID;
        protected EditBox SearchEdit_Description;
        protected EditBox SearchEdit_StorageUnitType;
        protected EditBox SearchEdit_Area;
        protected EditBox SearchEdit_SubArea;
        protected Label Label1;
        protected SearchRange SearchRange_1;
        protected EditBox SearchEdit_District;
        protected EditBox SearchEdit_Location;
        protected EditBox SearchEdit_ServiceStatus;
        protected EditBox SearchEdit_MapNo;
        protected UserControlContainer UserControlContainer2;
        protected Label lblAddress;
      

        /// <summary>
        /// On Page Load event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, EventArgs e)
        {
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent must run before base.OnInit so Page_Load is subscribed before the
        /// control lifecycle continues.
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
