/*
 * User control that exposes a comments control and a group box as fields and attaches an empty
 * Load handler during initialization.
 */
using System;
using System.Web;

using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Access;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;

namespace AssetManagementApplet {
  public abstract class Comments : System.Web.UI.UserControl {
    protected HTMLComments HTMLComments1;
    protected GroupBox GroupBox1;
    private void Page_Load(object sender, System.EventArgs e) {
    }

    /// <summary>
    /// Attaches Page_Load before the base Init work runs.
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
