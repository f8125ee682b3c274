/*
 * Declares the search-parameter user control for water service lines. ASP.NET assigns each
 * protected field the control whose ID matches its name, and the code-behind adds no logic beyond
 * wiring an empty Page_Load handler during OnInit.
 */
namespace Welririx.AssetManagement
{
    #region Using Directives
    using System;
    using System.Web.UI;
    using Welririx.Core;
    using Welririx.Utils;
    using Welririx.UI.Web;
    using Welririx.UI.Web.Controls;
    using Welririx.AddressApplet;
    using Welririx.UI.Web.Events;
    #endregion

    /// <summary>
    /// Abstract, so it is used only through the class ASP.NET generates for the control, which
    /// derives from it.
    /// </summary>
    public abstract class WaterServiceLine_Params : UserControl
    {
        protected EditBox SearchEdit_ServiceLineID;
        protected EditBox SearchEdit_Description;
        protected EditBox SearchEdit_ServiceLineType;
        protected EditBox SearchEdit_PipeType;
        protected EditBox SearchEdit_ServiceType;
        protected EditBox SearchEdit_MapNo;
        protected Label Label1;
        protected SearchRange SearchRange_1;
        protected EditBox SearchEdit_Area;
        protected EditBox SearchEdit_SubArea;
        protected EditBox SearchEdit_District;
        protected EditBox SearchEdit_Location;
        protected EditBox SearchEdit_ServiceStatus;
        protected UserControlContainer UserControlContainer2;
        protected Label lblAddress;



        private void Page_Load(object sender, EventArgs e)
        {

        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent must run before base.OnInit so the Load handler is attached before
        /// the Load event fires.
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
