/*
 * Declares the usage grid and its columns as fields that ASP.NET fills by matching control IDs in
 * the markup. The class adds no behaviour; a grid with the ID gUsage is what the applet's
 * UpdateGridRows checks before raising TotalUsage.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web;

namespace Welririx.AssetManagement
{
	/// <summary>
	///		User control hosting the asset usage grid.
	/// </summary>
	public class AssetUsagePage : System.Web.UI.UserControl
	{
        protected Welririx.UI.Web.Controls.Grid gUsage;
        protected Welririx.UI.Web.Controls.GridColumn gcDate;
        protected Welririx.UI.Web.Controls.GridColumn gcValue;
        protected Welririx.UI.Web.Controls.GridColumn gcWorkOrder;
        protected Welririx.UI.Web.Controls.GridColumn gcInsp;
        protected Welririx.UI.Web.Controls.GridColumn gcGroupProject;
        protected Welririx.UI.Web.Controls.GridColumn gcServiceRequest;
        protected Welririx.UI.Web.Controls.GridColumn gcReadKey;
        protected Welririx.UI.Web.Controls.GridColumn gridColumn1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
