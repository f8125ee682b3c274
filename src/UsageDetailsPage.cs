/*
 * Declares a page that holds protected fields for a form, a navigation bar and a user control
 * container for readings. Page_Load does nothing, so its behavior comes from the base Page and
 * these controls.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.Core.LocalizedStrings;
using Welririx.Core.LocalizedStrings.Languages.EN;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Resources;

namespace Welririx.AssetManagement
{
	public class UsageDetailsPage : Welririx.UI.Web.Controls.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.UserControlContainer uccReadingsGrid;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
