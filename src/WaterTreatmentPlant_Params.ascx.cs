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
    /// Treatment plant search parameters; each field binds to the markup control of the same ID, so
    /// renames must be made in both places.
    /// </summary>
    public abstract class WaterTreatmentPlant_Params : UserControl
    {
        protected EditBox SearchEdit_PlantID;
        protected EditBox SearchEdit_Description;
        protected EditBox SearchEdit_PlantType;
        protected EditBox SearchEdit_Area;
        protected EditBox SearchEdit_District;
        protected Label Label1;
        protected SearchRange SearchRange_1;
        protected EditBox SearchEdit_ServiceStatus;
        protected EditBox SearchEdit_SubArea;
        protected EditBox SearchEdit_Location;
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
        /// Subscribing Load before base.OnInit keeps the empty Page_Load hook live for later
        /// additions.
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
