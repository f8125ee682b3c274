/*
 * Declares the grid and seven columns of the sewer meter readings control, and Page_Load does
 * nothing. The applet finds the grid by the id grdReading and reads posted cells by column names
 * such as gcReadingKey and gcReading, so those names must stay in step with the applet.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

using Welririx.Core;
using Welririx.Core.Collections;
using Welririx.Core.Configurator;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
    /// <summary>
    ///		Summary description for SewerMeterReadingsPage.
    /// </summary>
    public class SewerMeterReadingsPage : System.Web.UI.UserControl
    {
        //declare sub controls made in the viewer designer
        protected Welririx.UI.Web.Controls.Grid grdReading;
        /// <summary>
        /// Column names are the cell keys read in OnAddMeterReading and OnModifyMeterReading.
        /// </summary>
        protected Welririx.UI.Web.Controls.GridColumn gcReadingKey;
        protected Welririx.UI.Web.Controls.GridColumn gcReadingDate;
        protected Welririx.UI.Web.Controls.GridColumn gcReading;
        protected Welririx.UI.Web.Controls.GridColumn gcWorkOrder;
        protected Welririx.UI.Web.Controls.GridColumn gcInspection;
        protected Welririx.UI.Web.Controls.GridColumn gcGroupProj;
        protected Welririx.UI.Web.Controls.GridColumn gcServRequest;

        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
