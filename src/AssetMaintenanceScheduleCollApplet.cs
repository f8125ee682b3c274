using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls.Forms;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Data;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Summary description for AssetMaintenanceScheduleCollApplet.
    /// </summary>
    public class AssetMaintenanceScheduleCollApplet : ChildVisualApplet
    {
    }
}
