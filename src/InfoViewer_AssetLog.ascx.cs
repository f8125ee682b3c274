/*
 * Code-behind for an asset log viewer user control that exposes an associated-assets grid and one
 * of its columns as fields and attaches an empty Load handler.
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
  /// Info viewer of the asset log
  /// </summary>
  public class InfoViewer_AssetLog : System.Web.UI.UserControl {
    protected GridColumn gcParLineNo;
    protected Grid gAssocAssets;
    
    private void Page_Load(object sender, System.EventArgs e) {
    }

    /// <summary>
    /// Subscribes Page_Load during Init, before Load fires.
    /// </summary>
    protected override void OnInit(EventArgs e) {
      InitializeComponent();
      base.OnInit(e);
    }

    private void InitializeComponent() {
      this.Load += new System.EventHandler(this.Page_Load);
    }
  }
}
