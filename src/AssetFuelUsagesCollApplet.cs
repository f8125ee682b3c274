/*
 * Subclass of ChildVisualApplet that adds only a public parameterless constructor, so all of its
 * behaviour comes from the base class.
 */
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core;
using Welririx.Core.Events;
using Welririx.Core.RunTimeServices;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Sessions;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
	public class AssetFuelUsagesCollApplet : ChildVisualApplet
	{
		#region Constructors

		public AssetFuelUsagesCollApplet() {}
		#endregion
	}
}
