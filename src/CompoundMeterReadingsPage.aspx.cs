/*
 * Code-behind for a user control that declares a readings grid and its columns as fields, so
 * server code can reach them by name; it has no behavior beyond an empty Page_Load. The alias anam
 * refers to Welririx.AssetManagement, the namespace this class is in.
 */
namespace Welririx.AssetManagement {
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

	/// <summary>
	///		Summary description for CompoundMeterReadingsPage.
	/// </summary>
	public class CompoundMeterReadingsPage : System.Web.UI.UserControl {
    /// <summary>
    /// ASP.NET matches the grid field and the column fields below to declared controls with the
    /// same IDs; a field with no matching ID stays null.
    /// </summary>
    protected Welririx.UI.Web.Controls.Grid gridReading;
    protected Welririx.UI.Web.Controls.GridColumn gcReadingKey;
    protected Welririx.UI.Web.Controls.GridColumn gcReadingDate;
    protected Welririx.UI.Web.Controls.GridColumn gcReadBy;
    protected Welririx.UI.Web.Controls.GridColumn gcSource;
    protected Welririx.UI.Web.Controls.GridColumn gcReason;
    protected Welririx.UI.Web.Controls.GridColumn gcHighReading;
    protected Welririx.UI.Web.Controls.GridColumn gcLowReading;
    protected Welririx.UI.Web.Controls.GridColumn gcUsage;
    protected Welririx.UI.Web.Controls.GridColumn gcBillable;
    protected Welririx.UI.Web.Controls.GridColumn gcNoRead;
    protected Welririx.UI.Web.Controls.GridColumn gcAudit;
    protected Welririx.UI.Web.Controls.GridColumn gcReaderCode;
    protected Welririx.UI.Web.Controls.GridColumn gcProblemCode;
    protected Welririx.UI.Web.Controls.GridColumn gcEstimate;
    protected Welririx.UI.Web.Controls.GridColumn gcInitial;
    protected Welririx.UI.Web.Controls.GridColumn gcFinal;
    protected Welririx.UI.Web.Controls.GridColumn gcCycle;
    protected Welririx.UI.Web.Controls.GridColumn gcReadyToBill;
    protected Welririx.UI.Web.Controls.GridColumn gcCorrected;
    protected Welririx.UI.Web.Controls.GridColumn gcFieldNotes;
    protected Welririx.UI.Web.Controls.GridColumn gcInspection;

		/// <summary>
		/// Protected with an empty body; nothing in this class attaches it to the Load event.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e) {
		}
	}
}
