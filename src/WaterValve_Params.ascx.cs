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
    /// Valve search parameters; unlike its siblings the map field is SearchEdit_MapNumber, and it
    /// must match that control ID in the markup.
    /// </summary>
    public abstract class WaterValve_Params : UserControl
    {
        protected EditBox SearchEdit_ValveID;
        protected EditBox SearchEdit_Description;
        protected EditBox SearchEdit_UnitType;
        protected EditBox SearchEdit_Area;
        protected EditBox SearchEdit_District;
        protected Label Label1;
        protected SearchRange SearchRange_1;
        protected EditBox SearchEdit_ServiceStatus;
        protected EditBox SearchEdit_SubArea;
        protected EditBox SearchEdit_Location;
        protected EditBox SearchEdit_MapNumber;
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
        /// Handler wiring before base.OnInit keeps Page_Load subscribed on every request, including
        /// postbacks.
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
