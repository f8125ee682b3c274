/*
 * An abstract user control whose protected Page_Load does nothing, so it adds no state or
 * behaviour to UserControl.
 */
using System;
using System.Web.UI;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Grid;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetBrowserDetail_AssetValuation.
	/// </summary>
	public abstract class AssetBrowserDetail_AssetValuation : System.Web.UI.UserControl
	{
		#region Private Methods

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
		#endregion
	}
}
