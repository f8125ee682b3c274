/*
 * Code-behind for a user control that declares a readings grid and its columns as fields and has
 * no logic of its own.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web;
using Welririx.Core.Business;
using anam = Welririx.AssetManagement;

namespace Welririx.AssetManagement
{
	/// <summary>
	///		Summary description for CompoundWaterMeterReadingsPage.
	/// </summary>
	public class CompoundWaterMeterReadingsPage : System.Web.UI.UserControl
	{
    /// <summary>
    /// Field names must match control IDs for ASP.NET to assign them; here the grid is grdReading,
    /// while CompoundMeterReadingsPage uses gridReading.
    /// </summary>
    protected Welririx.UI.Web.Controls.Grid grdReading;
    protected Welririx.UI.Web.Controls.GridColumn gcReadingKey;
    protected Welririx.UI.Web.Controls.GridColumn gcReadingDate;
    protected Welririx.UI.Web.Controls.GridColumn gcHighReading;
    protected Welririx.UI.Web.Controls.GridColumn gcLowReading;
    protected Welririx.UI.Web.Controls.GridColumn gcWorkOrder;
    protected Welririx.UI.Web.Controls.GridColumn gcInspection;
    protected Welririx.UI.Web.Controls.GridColumn gcGroupProj;
    protected Welririx.UI.Web.Controls.GridColumn gcServRequest;

		/// <summary>
		/// Empty, and not attached to Load within this class.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
  }
}
