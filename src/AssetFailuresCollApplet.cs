/*
 * Declares a child visual applet with no members of its own, so all of its behaviour comes from
 * ChildVisualApplet.
 */
using Welririx.Common;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Applet;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.DataMaintenance;
using Welririx.WorkManagement;
using Welririx.DBHelper;
using Welririx.Maintenance;
using Welririx.Security;
using Welririx.Property;
using Welririx.Permitting;
using Welririx.BusinessActivityLog;
namespace Welririx.AssetManagement
{
    public class AssetFailuresCollApplet : Welririx.UI.Web.ChildVisualApplet
    {
    }
}
