/*
 * Page that hosts the bulk inspection update view. It declares the form, navigation bar, two
 * buttons and a tab pane with an info tab, and has no logic of its own. BulkUpdateInspectionApplet
 * opens this page's URL in a modal window and loads the info controls into it.
 */
using System;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Mvc;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Mass inspection updating page
    /// </summary>
    public class BulkUpdateInspection : Welririx.UI.Web.Controls.Page
    {
        /* Children controls */
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
        protected Welririx.UI.Web.Controls.Button Button3;
        protected Welririx.UI.Web.Controls.Button cancelButton;
        protected Welririx.UI.Web.Controls.TabPane tpInspViewer;
        protected Welririx.UI.Web.Controls.TabPage tpInfo;


        //******************************************************************************
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }


    } // BulkUpdateInspection class
} // namespace
