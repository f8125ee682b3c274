/*
 * Code-behind for a log entry page built on InfoViewerPage that declares its controls as fields
 * and sets the page header title during initialization and again on load.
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

namespace Welririx.AssetManagement {
  /// <summary>
  /// Page for creating an asset log entry
  /// </summary>
  public class CreateLogEntry : InfoViewerPage {
    protected NavigationBar NavigationBar1;
    protected Welririx.UI.Web.Controls.Button button1;
    protected Welririx.UI.Web.Controls.Button button2;
    protected MenuCommand mcAddActivityGroup;
    protected MenuCommand mcAddActivityType;
    protected Welririx.UI.Web.Controls.TabPage tpgCosts_Labor;
    protected Welririx.UI.Web.Controls.TabPage tpgCosts_Contractor;
    protected Welririx.UI.Web.Controls.TabPage tpgCosts_ExtraItem;
    protected Welririx.UI.Web.Controls.TabPage tpgCosts_Tool;
    protected GroupBox gbCreateTaskDefinition;
    protected TabPane tpnLogInfo;
    protected EditBox ebToDate;
    protected EditBox ebLogTypeCode;
    protected EditBox ebFromDate;
    protected EditBox ebLoggedBy;
    protected MenuCommand menuCommand1;

    /// <summary>
    /// Runs at Load, after InitializeComponent has set HeaderTitle to "Log Entry", so this value
    /// replaces it on every request.
    /// </summary>
    private void Page_Load(object sender, EventArgs e) {
      HeaderTitle = "Asset Log Entry";
    }
    
    protected override void OnInit(EventArgs e) {
      InitializeComponent();
      base.OnInit(e);
    }

    /// <summary>
    /// Called from OnInit before base.OnInit; it gives HeaderTitle an early value and attaches
    /// Page_Load to the Load event.
    /// </summary>
    private void InitializeComponent() {
      HeaderTitle = "Log Entry";
      this.Load += new System.EventHandler(this.Page_Load);

    }
  }
}
