/*
 * User control holding a tab pane with a comments tab inside a group box; it does no work of its
 * own.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Access;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;

namespace AssetManagementApplet {
  /// <summary>
  /// Tabs of the log entry page
  /// </summary>
  public class CreateLogEntryTabs : System.Web.UI.UserControl {
    protected GroupBox gbTabPane;
    protected TabPane tpnLogInfo;
    protected Welririx.UI.Web.Controls.TabPage tpgComments;

    /// <summary>
    /// Has an empty body, and nothing in this class subscribes it to Load.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
    }
  }
}
