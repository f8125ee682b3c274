using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Inventory;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetAssocPartsCollApplet.
	/// </summary>
	public class AssetAssocPartsCollApplet : Welririx.UI.Web.ChildVisualApplet
	{
    }
}
