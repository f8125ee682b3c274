/*
 * Code-behind for a user control that declares no controls of its own and has an empty Page_Load.
 * Everything it shows comes from its markup and the UserControl base class.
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

  public class LHUsePermitNoDates : System.Web.UI.UserControl
	{
		protected void Page_Load(object sender, EventArgs e)
		{
		}
	}
}
