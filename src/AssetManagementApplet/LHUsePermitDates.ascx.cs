/*
 * Code-behind for a user control that holds two date search ranges, one over start dates and one
 * over end dates. Each range is bounded by a from edit box and a to edit box, and Page_Load is
 * empty, so the markup supplies all behaviour.
 */
namespace AssetManagementApplet
{
  using System;
  using System.Web;
  using System.Web.UI.WebControls;
  using System.Web.UI.HtmlControls;
  using System.Web.UI;
	using Welririx.Core;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
  using Welririx.UI.Web.Events;
  using Welririx.UI.Web.Security;
  using Welririx.Core.Data;
	using Welririx.Core.Business;
	using Welririx.AssetManagement;
  using Welririx.Resources;
	using Welririx.Core.Authorization;
  using Welririx.Core.Reporting;
  using Welririx.Security.Authorization;

  public class LHUsePermitDates : System.Web.UI.UserControl
	{
    protected SearchRange srStartDateRange;
    protected EditBox ebStartDateFrom;
    protected EditBox ebStartDateTo;
    protected SearchRange srEndDateRange;
    protected EditBox ebEndDateFrom;
    protected EditBox ebEndDateTo;

		protected void Page_Load(object sender, EventArgs e)
		{
		}
	}
}
