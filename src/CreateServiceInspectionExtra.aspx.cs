/*
 * Code-behind for a page that declares a search grid, group boxes and edit boxes as fields and, on
 * load, sets the header title from a localized string.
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
  /// The CreateServiceInspectionExtra Class Inherits from 
  /// its designated page class and finally from the Page class  
  /// </summary>
  public class CreateServiceInspectionExtra : Welririx.UI.Web.Controls.Page {
    protected NavigationBar NavigationBar1;
    protected Grid gdAssetTypeSearchGrid;

    protected GroupBox GroupBox1;
        protected EditBox EBAssetType;
    protected GroupBox GroupBox3;
    protected Welririx.UI.Web.Controls.Label Label1;
    protected GroupBox GroupBox2;
    protected EditBox ebServiceRequest;
    
    private void Page_Load(object sender, System.EventArgs e) {
      // The title is looked up by key through ServerApplication.Strings, passing a new asset
      // component created for CurrentUser; this runs on every request, postbacks included.
      base.HeaderTitle = Welririx.Core.ServerApplication.Strings.LoadLocalString("CreateServiceInspApplet_TabTitle", ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser));
    }

    /// <summary>
    /// Attaches Page_Load before base initialization runs.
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
