/*
 * A user control that holds the asset-type drop-down, the unit-type, formula-name and
 * commit-interval boxes, and a formula label. It does no loading of its own;
 * AverageMonthlyUsageTaskApplet finds these controls by ID and fills them.
 */
namespace Welririx.AssetManagement {
	using System;
	using System.Web;
	using System.Web.UI;
	using Welririx.Core;
	using Welririx.Core.Utility;
	using Welririx.Core.Data;
	using Welririx.UI.Web.Controls;

	/// <summary>
	///		Summary description for AverageMonthlyUsageTaskRun.
	/// </summary>
	public class AverageMonthlyUsageTaskRun : System.Web.UI.UserControl {
		#region Controls

		protected Welririx.UI.Web.Controls.DropDownBox ddAssetType;
		protected Welririx.UI.Web.Controls.EditBox ebUnitType;
		protected Welririx.UI.Web.Controls.Label lblFormula;
		protected Welririx.UI.Web.Controls.EditBox ebformulaName;
		protected Welririx.UI.Web.Controls.EditBox ebCommitInterval;
		#endregion

		protected void Page_Load(object sender, System.EventArgs e) {
		} // Page_Load()
	} // AverageMonthlyUsageTaskRun
} // Welririx.AssetManagement
