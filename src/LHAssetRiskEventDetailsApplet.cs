/*
 * Shows, in a popup window, a grid of the risk events recorded against one asset. SetDefaultValues
 * registers an asset risk component in CompList under the "AssetRisk" id. InitView stores the
 * asset key, loads that component and opens the page. InitialLoad reads the component to choose
 * the visible distance columns and whether the error group starts expanded, then calls OnLoadGrid
 * to fill the grid. The asset key survives postbacks through the "_AssetKey" state value, which
 * the three state overrides save, restore and clear together.
 */
namespace Welririx.AssetManagement
{
	using System;
	using System.Data;
  using System.ComponentModel;
	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.Core.Business;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web.Util;
	using Welririx.UI.Web.Events;
  using Welririx.Core.Prefs;
  using Welririx.AssetManagement.Risk.Mgmt;
  using Welririx.Security.Authorization;
	using Welririx.Core.Authorization;

  public class LHAssetRiskEventDetailsApplet : ChildVisualApplet
	{
		/// <summary>
		/// Key of the asset whose risk events are shown. It starts at 1 until InitView or
		/// RetrieveStateSettings replaces it, and OnLoadGrid uses it as the filter.
		/// </summary>
		protected int m_AssetKey = 1;
		protected const string _COMPONENT_ASSETRISK = "Welririx.AssetManagement.Risk.Mgmt.AssetRisk";
		protected const string _ASSETRISK = "AssetRisk";

		protected override Result RetrieveStateSettings()
		{
			Result res = base.RetrieveStateSettings();
			m_AssetKey = (int) GetStateValue("_AssetKey");
			return res;
		}

		protected override void SaveStateSettings(bool final)
		{
			base.SaveStateSettings(final);
			this.SaveStateValue("_AssetKey", m_AssetKey);
		}

		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			this.ClearStateValue("_AssetKey");
		}
		protected override Result SetDefaultValues()
		{
			Result res = Result.Success;
			try
			{
				res = base.SetDefaultValues();

				// The component is registered only when CompList exists. InitView and InitialLoad
				// look it up by the same "AssetRisk" id and skip their work if it is absent.
				if (CompList != null)
				{
					IAssetRisk comp = (IAssetRisk)NewComponent(_COMPONENT_ASSETRISK, CurrentUser);
					if (comp != null )
					{
						CompList.Add(comp, _ASSETRISK);
					}
				}
			}
			catch (Exception exc)
			{
				OpenErrorBox(exc);
			}
			return res;
		}

		public override Result InitView(object AssetKey)
		{
			Result res = Result.Success;
			m_AssetKey = Converter.CastToInt(AssetKey);
			IAssetRisk comp = (IAssetRisk)CompList.GetByID(_ASSETRISK);
			if (comp != null)
			{
				int iAssetKey = (int)AssetKey;
				// Loads the asset risk data for this key, and InitialLoad later reads the asset
				// type and error message from this loaded component.
				res += comp.Load(iAssetKey);
			}

			if (res.IsSuccess)
			{
				res += OpenWindow(this.PagePath + "/LHAssetRiskEventDetails.aspx", 800, 586);
			}

			return res;
		}

		protected override Result InitialLoad()
		{
			Result res = Result.Success;

			res = base.InitialLoad ();

			// Setup the grid
			IAssetRisk comp = (IAssetRisk)CompList.GetByID(_ASSETRISK);
			// Column visibility depends on the asset type. Non-point assets hide all four distance
			// columns. Point assets keep either the feet pair or the meter pair, chosen by the
			// user's Roadway UnitOfMeasure preference.
			if(comp != null)
			{
				// Check to see if this is point asset or line asset
				if(((IAssetBase)(comp.Asset)).AssetType.AssetType != (int)AssetManagementEnums.AssetType.Point)
				{
					{	// Only display the distances for point assets
						GridColumn gc = (GridColumn)FindControl("gcDistFromFt");
						if (gc != null) gc.Visible = false;
						gc = (GridColumn)FindControl("gcDistToFt");
						if (gc != null) gc.Visible = false;
						gc = (GridColumn)FindControl("gcDistFromM");
						if (gc != null) gc.Visible = false;
						gc = (GridColumn)FindControl("gcDistToM");
						if (gc != null) gc.Visible = false;
					}
				}
				else
				{
					// Read the system parameter for the unit of measure to use
					object objUnitOfMeasure = CurrentUser.Preferences.Get("Welririx8", "Roadway", "UnitOfMeasure");
					// A missing preference falls back to "Feet", and ToUpper makes the match
					// case-insensitive, so "meters" selects the METERS branch.
					string sUnitOfMeasure = (objUnitOfMeasure != null) ? (string)objUnitOfMeasure : "Feet";
					switch(sUnitOfMeasure.ToUpper())
					{
						case "FEET":
						{	// Only display the feet values when unit of measure is feet
							GridColumn gc = (GridColumn)FindControl("gcDistFromM");
							if (gc != null) gc.Visible = false;
							gc = (GridColumn)FindControl("gcDistToM");
							if (gc != null) gc.Visible = false;
							break;
						}
						case "METERS":
						{	// Only display the meter values when unit of measure is Meters
							GridColumn gc = (GridColumn)FindControl("gcDistFromFt");
							if (gc != null) gc.Visible = false;
							gc = (GridColumn)FindControl("gcDistToFt");
							if (gc != null) gc.Visible = false;
							break;
						}
						// Any other value, such as "Yards", is handled like FEET: the meter
						// columns are hidden and the feet columns stay visible.
						default:
						{	// Display the feet values when no valid unit of measure option is set
							GridColumn gc = (GridColumn)FindControl("gcDistFromM");
							if (gc != null) gc.Visible = false;
							gc = (GridColumn)FindControl("gcDistToM");
							if (gc != null) gc.Visible = false;
							break;
						}
					}
				}
			}

			// Expand the error group if errors occured
			if(comp != null && comp.ErrorMessage.Length > 0)
			{
				// The error group box starts maximised only when the loaded component carries a
				// non-empty error message, so the message is visible on first display.
				GroupBox gb = (GroupBox)FindControl("gbError");
				if(gb != null)
				{
					gb.StartMaximized = true;
				}
			}

			// Add the data to the grid
			res += OnLoadGrid();

			return res;
		}

		/// <summary>
		/// Builds the grid data for the stored asset from scratch and replaces the grid's rows on
		/// each call.
		/// </summary>
		public Result OnLoadGrid()
		{
			Result res = Result.Success;

			DBOperativeCollection dbo = new DBOperativeCollection();
			IRiskEventCollection comp = (IRiskEventCollection)NewComponent("Welririx.AssetManagement.Risk.Mgmt.RiskEventCollection");
			int iAssetKey = (int)this.GetStateValue("_AssetKey");

			// Restricts the risk event collection to rows whose RISKEVENT.COMPKEY equals the
			// stored asset key.
			dbo.Add(new IDOperative("AssetManagement.Risk.Mgmt", "RISKEVENT.COMPKEY", ComparisonOperator.Equal, m_AssetKey));

			res += comp.Load(dbo);

			GridState gState = (GridState)GetControlValueContaining("gRiskManagement");

			if (res.IsSuccess)
			{
				// Column names match the grid column ids used in InitialLoad. Their order must
				// also match the value order of each row added below, because Rows.Add maps the
				// values by position.
				DataTable localDataTable = new DataTable();
				localDataTable.Columns.Add("gcRiskEventKey",typeof(int));
				localDataTable.Columns.Add("gcEventName",typeof(string));
				localDataTable.Columns.Add("gcFailreuDefn",typeof(string));
				localDataTable.Columns.Add("gcDistFromFt",typeof(int));
				localDataTable.Columns.Add("gcDistToFt",typeof(int));
				localDataTable.Columns.Add("gcDistFromM",typeof(int));
				localDataTable.Columns.Add("gcDistToM",typeof(int));
				localDataTable.Columns.Add("gcPoFType",typeof(string));
				localDataTable.Columns.Add("gcTotalPoF",typeof(decimal));
				localDataTable.Columns.Add("gcPoFMulti",typeof(decimal));
				localDataTable.Columns.Add("gcPoFDescription",typeof(string));
				localDataTable.Columns.Add("gcTotalCoF",typeof(decimal));
				localDataTable.Columns.Add("gcCoFMulti",typeof(decimal));
				localDataTable.Columns.Add("gcCriticality",typeof(string));
				localDataTable.Columns.Add("gcMaxRiskScore",typeof(decimal));
				localDataTable.Columns.Add("gcMitigationFactor",typeof(decimal));
				localDataTable.Columns.Add("gcRiskScore",typeof(decimal));
				localDataTable.Columns.Add("gcRiskCost",typeof(decimal));
				localDataTable.Columns.Add("gcRiskRating",typeof(string));
				localDataTable.Columns.Add("gcEffectiveDate",typeof(DateTime));
				localDataTable.Columns.Add("gcUseResult",typeof(bool));
				localDataTable.Columns.Add("gcErrorMessage",typeof(string));

				// No rows are added when the load reports no data, so the grid receives an empty
				// table that still has the full column set.
				if (res.IsSuccess && !res.IsNoDataFound)
				{
					// Risk Event Results is set for the RiskEvent Component, add that to the Grid
					foreach (IRiskEvent rEvent in comp)
					{
						// Each event needs a result object before its values are read. One is
						// created when missing, and it is loaded by risk event key while its
						// RiskEventResultKey is still 0.
						if(rEvent.RiskEventResult == null)
						{	// Create the risk event result because the Load methods doesn't create it
							rEvent.RiskEventResult = (IRiskEventResult)NewComponent("Welririx.AssetManagement.Risk.Mgmt.RiskEventResult");
						}
						if(rEvent.RiskEventResult.RiskEventResultKey == 0)
						{	// Load the risk event result
							res += rEvent.RiskEventResult.Load(rEvent.RiskEventKey);
						}

						if(res.IsSuccess)
						{	// Add the data to the grid
							localDataTable.Rows.Add(new object[] {rEvent.RiskEventKey,
								rEvent.RiskEventType.FailureDefinition, 
								rEvent.FailureDefinition,
								rEvent.AssetSegment.DistFromFt,
								rEvent.AssetSegment.DistToFt,
								rEvent.AssetSegment.DistFromM,
								rEvent.AssetSegment.DistToM,
								rEvent.PoFType.Name,
								rEvent.RiskEventResult.TotalPoF,
								rEvent.PoFMultiplierValue, 
								rEvent.RiskEventResult.PoFDescription.Name, 
								rEvent.RiskEventResult.TotalCoF, 
								rEvent.CoFMultiplierValue, 
								rEvent.RiskEventResult.Criticality.Name, 
								rEvent.RiskEventResult.MaximumRiskScore,
								rEvent.RiskEventResult.MitigationScore,
								rEvent.RiskEventResult.RiskScore,
								rEvent.RiskEventResult.RiskCost,
								rEvent.RiskEventResult.RiskRating.Name,
								rEvent.RiskEventResult.RecalculateDate,
								rEvent.RiskEventResult.UseResult,
								rEvent.RiskEventResult.ErrorMessage});
						}
					}
				}

				// The grid state is looked up before the table is built. With no grid state, the
				// table goes directly to the Grid control. Otherwise the state is cleared first,
				// so the new rows replace the old ones rather than join them.
				if(gState == null)
				{
					Grid grid = (Grid)FindControl("gRiskManagement");
					if(grid!= null) grid.AddData(localDataTable, false);
				}
				else if (gState != null)
				{
					gState.ClearData();
					gState.AddData(localDataTable, false);
				}
			}

			return res;
		}
  }
}
