// StormMeterReadingsPage.ascx
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.CRM;
using Welririx.WorkManagement;
using Welririx.AssetManagement;
using Welririx.AssetManagement.Storm;

namespace Welririx.AssetManagement
{
/// <summary>
/// Markup-backed control that holds the readings grid; the grid's ID matches the control ID the
/// applet looks up.
/// </summary>
public class StormMeterReadingsPage : System.Web.UI.UserControl 
{
    protected Welririx.UI.Web.Controls.Grid grdReading;
    /// <summary>
    /// These column IDs are the cell keys that the add and modify handlers read from each posted
    /// row.
    /// </summary>
    protected Welririx.UI.Web.Controls.GridColumn gcReadingKey;
    protected Welririx.UI.Web.Controls.GridColumn gcReadingDate;
    protected Welririx.UI.Web.Controls.GridColumn gcReading;
    protected Welririx.UI.Web.Controls.GridColumn gcWorkOrder;
    protected Welririx.UI.Web.Controls.GridColumn gcInspection;
    protected Welririx.UI.Web.Controls.GridColumn gcGroupProj;
    protected Welririx.UI.Web.Controls.GridColumn gcServRequest;

	/// <summary>
	/// Nothing is done on load; the applet sets the grid's rights and column defaults.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{
	}
}
}
