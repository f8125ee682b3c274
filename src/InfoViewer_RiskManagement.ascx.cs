/*
 * Code-behind for a risk management viewer user control whose edit boxes and grid are declared as
 * fields; apart from wiring an empty Load handler it has no logic.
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
	///	InfoViewer_RiskManagement
	/// </summary>
	public class InfoViewer_RiskManagement : System.Web.UI.UserControl {
    /// <summary>
    /// ASP.NET fills these fields from declared controls with matching IDs; any field without a
    /// matching control stays null.
    /// </summary>
    protected EditBox ebHighRiskRating;
    protected EditBox ebHighFailDefn;
    protected EditBox ebHighRiskCost;
    protected EditBox ebAveRiskRating;
    protected EditBox ebAveRiskScore;
    protected EditBox ebTotMaxRiskScore;
    protected EditBox ebTotRiskScore;
    protected EditBox ebAveMaxRiskScore;
    protected Grid gRiskManagement;
    
		private void Page_Load(object sender, System.EventArgs e) {
		}

    protected override void OnInit(EventArgs e) {
      InitializeComponent();
      base.OnInit(e);
    }

    private void InitializeComponent() {
      this.Load += new System.EventHandler(this.Page_Load);
    }
	}
}
