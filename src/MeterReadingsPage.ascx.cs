/*
 * Exposes a reading grid and twenty named grid columns covering reading, usage, billing, reader,
 * problem and inspection details. There is no logic: Page_Load is empty, and nothing in this class
 * attaches it to an event.
 */
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Utilities;
using Welririx.Core.Security.SecuredServices;

using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;

using Welririx.AssetManagement;

namespace Welririx.AssetManagement
{
    public class MeterReadingsPage : System.Web.UI.UserControl
    {
        protected Grid gridReading;

        /// <summary>
        /// Column fields are declared one per column, so code working with this control can refer
        /// to each column by field name.
        /// </summary>
        protected GridColumn gcReadingKey;
        protected GridColumn gcReadingDate;
        protected GridColumn gcReadBy;
        protected GridColumn gcSource;
        protected GridColumn gcReason;
        protected GridColumn gcReading;
        protected GridColumn gcUsage;
        protected GridColumn gcBillable;
        protected GridColumn gcNoRead;
        protected GridColumn gcAudit;
        protected GridColumn gcReaderCode;
        protected GridColumn gcProblemCode;
        protected GridColumn gcEstimate;
        protected GridColumn gcInitial;
        protected GridColumn gcFinal;
        protected GridColumn gcCycle;
        protected GridColumn gcReadyToBill;
        protected GridColumn gcCorrected;
        protected GridColumn gcFieldNotes;
        protected GridColumn gcInspection;

        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
