/*
 * Code-behind for the readings grid control that WaterMeterReadingsApplet loads through SwapView.
 * The applet finds the grid's state by the id grdReading and reads the added or updated row cells
 * by these gc column names.
 */
using System;

namespace Welririx.AssetManagement
{
	public class WaterMeterReadingsPage : System.Web.UI.UserControl
	{
		#region Event Handlers

        protected Welririx.UI.Web.Controls.Grid grdReading;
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

		#endregion
	}
}
