/*
 * Shows the results of an LOS calculation in a grid and opens follow-up applets for a selected
 * row. A caller first uses InitView to store the result records, the calculation type and the
 * date, and to open the window. The three state overrides keep those fields across requests.
 * InitialLoad then builds type-specific grid columns through BuildGrid and fills a DataTable in
 * the same order, loading each LOSAsset by key. GraphLOS, ViewEffectedAssets and
 * CreateGroupProject read the key of the first selected row, find its record through
 * GetRecordFromResultData and pass parts of that record to a child applet.
 */
using System;
using System.Collections;
using System.Web.UI;

using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Security;
using Welririx.Controls;
using Welririx.Planning;
using System.Data;

namespace Welririx.AssetManagement
{
	public class LOSResultsApplet : ChildVisualApplet
	{
        /// <summary>
        /// Each element is itself an ArrayList read by position: [0] the LOS asset key, [1] the
        /// number of assets affected, [5] an ArrayList of condition asset keys, and [2], [3], [4]
        /// and [6] values used in the row and percentage math below.
        /// </summary>
        private ArrayList m_alResultData = null;

        /// <summary>
        /// Only "Budget" and "LOSGoal" select a column set and add data rows; any other value
        /// leaves the grid with only the shared columns and no rows.
        /// </summary>
        private string m_sCalculationType = "";
        private DateTime m_calculationDate = NullDefault.DateTimeDefault;

        /// <summary>
        /// The three state keys here must match those in RetrieveStateSettings and
        /// CleanUpStateSettings; renaming one in a single method loses that value between requests.
        /// </summary>
        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);
            //
            SaveStateValue("m_alResultData", m_alResultData);
            SaveStateValue("m_sCalculationType", m_sCalculationType);
            SaveStateValue("m_calculationDate", m_calculationDate);
        }

        /// <summary>
        /// Restores the fields with direct casts on the stored values, so each key must have been
        /// saved by SaveStateSettings before this runs.
        /// </summary>
        protected override Result RetrieveStateSettings()
        {
            Result result = Result.Success;
            result += base.RetrieveStateSettings();
            //
            m_alResultData = (ArrayList)GetStateValue("m_alResultData");
            m_sCalculationType = (string)GetStateValue("m_sCalculationType");
            m_calculationDate = (DateTime)GetStateValue("m_calculationDate");

            return result;
        }

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            //
            ClearStateValue("m_alResultData");
            ClearStateValue("m_sCalculationType");
            ClearStateValue("m_calculationDate");
        }

        protected override Result SetDefaultValues()
        {
            Result result = base.SetDefaultValues();
            return result;
        }

        /// <summary>
        /// A null alResults or an empty sType keeps the earlier value, but the date is always
        /// overwritten. sType must not be null because its Length is read.
        /// </summary>
        public Result InitView(ArrayList alResults, string sType, DateTime calculationDate)
        {
            Result result = Result.Success;
            result += OpenWindow(PagePath + "/LOSCalculator/CostToLOSGoal.aspx", 925, 461);
            if (alResults != null)
            {
                m_alResultData = alResults;
            }
            if (sType.Length > 0)
            {
                m_sCalculationType = sType;
            }
            m_calculationDate = calculationDate;
            return result;
        }
		
		/// <summary>
		/// Runs BuildGrid, then fills a table whose columns follow the same order. The table is
		/// added to the grid only if the grid control was found.
		/// </summary>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;

			Grid g = (Grid)FindControl("gdResults");
            string sVal;
            if (g != null)
            {
                result += BuildGrid(g, m_sCalculationType);
                sVal = "CalculationDate";
                // sVal is both the lookup key and the ref output, so after this call it holds the
                // text used as the title prefix.
                result += LoadLocalString(ref sVal, sVal);
                g.Title = sVal + " - " + m_calculationDate.ToShortDateString();
            }

            //now add the data
            DataTable dt = new DataTable();
            // Rows are added as positional object arrays by AddBudgetTypeDataRow and
            // AddLOSGoalTypeDataRow, so this column order must match the value order in those
            // helpers exactly.
            dt.Columns.Add("gcLOSAssetKey", typeof(int));
            dt.Columns.Add("gcAssetType", typeof(string));
            dt.Columns.Add("gcUnitType", typeof(string));
            dt.Columns.Add("gcAssetGroup", typeof(string));
            if (m_sCalculationType == "Budget")
            {
                dt.Columns.Add("gcBudgetedAmount", typeof(double));
                dt.Columns.Add("gcLOSGoal", typeof(double));
                dt.Columns.Add("gcExpectedLOS", typeof(double));
                dt.Columns.Add("gcCurrentLOS", typeof(double));
                dt.Columns.Add("gcRequiredBudget", typeof(double));
            }
            else if (m_sCalculationType == "LOSGoal")
            {
                dt.Columns.Add("gcLOSGoal", typeof(double));
                dt.Columns.Add("gcRequiredBudget", typeof(double));
                dt.Columns.Add("gcBudgetedAmount", typeof(double));
            }
            // These three trailing columns are shared by both calculation types and stay last in
            // both row helpers.
            dt.Columns.Add("gcBudgetDifference", typeof(double));
            dt.Columns.Add("gcNumAssetsEffected", typeof(int));
            dt.Columns.Add("gcAssetsRemainingBelowGoal", typeof(string));

            if (m_alResultData != null)
            {
                for (int i = 0; i < m_alResultData.Count; i++)
                {
                    ArrayList alRecordSub = (ArrayList)m_alResultData[i];
                    // If no component is made, the row is still built; a null
                    // loda then fails inside the row helpers.
                    ILOSAsset loda = (ILOSAsset)NewComponent("Welririx.Planning.LOSAsset");
                    Result loadResult = Result.Success;
                    if (loda != null)
                    {
                        loda.LOSAssetKey = Converter.CastToInt(alRecordSub[0]);
                        loadResult = loda.LoadByKey();
                        result += loadResult;
                    }

                    // Each record's load is checked on its own, so one failed load skips only
                    // its own row.
                    if (loadResult.IsSuccess && !loadResult.IsNoDataFound)
                    {
                        // The percentage is (record[2] - record[1]) divided by the number of
                        // condition assets, clamped at 0 and scaled to two decimals. For example,
                        // [2]=10, [1]=4 and 8 condition keys give 6/8 = 0.75; times 10000 is 7500,
                        // converted to an int and divided by 100 gives 75, shown as "75 %".
                        int remain = Converter.CastToInt(alRecordSub[2]) - Converter.CastToInt(alRecordSub[1]);
                        ArrayList alCA = (ArrayList)alRecordSub[5];
                        double perc;
                        // An empty condition key list would divide by zero, so it yields 0 %
                        // instead.
                        if (Converter.CastToDouble(alCA.Count) > 0)
                        {
                            perc = Converter.CastToDouble(remain) / Converter.CastToDouble(alCA.Count);
                            if (perc < 0)
                                perc = 0;
                            perc *= 10000;
                            remain = Converter.CastToInt(perc);
                            perc = Converter.CastToDouble(remain);
                            perc = perc / 100;
                        }
                        else
                        {
                            perc = 0;
                        }


                        // The percentage is passed as text because the gcAssetsRemainingBelowGoal
                        // column is typed as string.
                        if (m_sCalculationType == "Budget")
                        {
                            result += this.AddBudgetTypeDataRow(ref dt, loda, alRecordSub, perc + " %");
                        }
                        else if (m_sCalculationType == "LOSGoal")
                        {
                            result += this.AddLOSGoalTypeDataRow(ref dt, loda, alRecordSub, perc + " %");
                        }
                    }
                }
            }

            if (g != null)
            {
                result += g.AddData(dt, false);
            }

            // Without the "Work Management" server license, the two group-project labels are
            // hidden; a missing label is skipped.
            if (!CurrentUser.HasPurchasedServerLicense("Work Management"))
            {
                Label l = (Label)FindControl("lblCreateGP");
                if (l != null)
                {
                    l.Visible = false;
                }
                l = (Label)FindControl("lblCreateGPDesc");
                if (l != null)
                {
                    l.Visible = false;

                }
            }

			return result;
		}

        /// <summary>
        /// Values must follow the LOSGoal column order: key, type, unit, group, LOS goal, required
        /// budget from record[6], budget, difference, record[1], percentage.
        /// </summary>
        public Result AddLOSGoalTypeDataRow(ref DataTable dt, ILOSAsset oLOSRecord, ArrayList alRecord, string sPercentageBelow)
        {
            // The difference is the asset's budget minus the required budget in record[6]; for
            // example, 5000 - 3000 = 2000, and a shortfall comes out negative.
            double diff = oLOSRecord.Budget - Converter.CastToDouble(alRecord[6]);
            dt.Rows.Add(new object[]{
                oLOSRecord.LOSAssetKey, 
                oLOSRecord.AssetType.Description,
                oLOSRecord.UnitType, 
                oLOSRecord.AssetGroup.AssetGroupID,
                oLOSRecord.LOSGoal,
                Converter.CastToDouble(alRecord[6]),
                oLOSRecord.Budget,
                diff,
                Converter.CastToInt(alRecord[1]),
                sPercentageBelow});
            return Result.Success;
        }

        /// <summary>
        /// Values must follow the Budget column order: key, type, unit, group, budget, LOS goal,
        /// expected LOS from record[4], current LOS from record[3], required budget from record[6],
        /// difference, record[1], percentage.
        /// </summary>
        public Result AddBudgetTypeDataRow(ref DataTable dt, ILOSAsset oLOSRecord, ArrayList alRecord, string sPercentageBelow)
        {

            double diff = oLOSRecord.Budget - Converter.CastToDouble(alRecord[6]);
            dt.Rows.Add(new object[]{
                oLOSRecord.LOSAssetKey, 
                oLOSRecord.AssetType.Description,
                oLOSRecord.UnitType, 
                oLOSRecord.AssetGroup.AssetGroupID,
                oLOSRecord.Budget,
                oLOSRecord.LOSGoal,
                Converter.CastToDouble(alRecord[4]),
                Converter.CastToDouble(alRecord[3]),
                Converter.CastToDouble(alRecord[6]),
                diff,
                Converter.CastToInt(alRecord[1]),
                sPercentageBelow});
            return Result.Success;
        }

        /// <summary>
        /// Adds the four shared leading columns, the type-specific block and then the three shared
        /// trailing columns, in the same order InitialLoad uses for its table columns.
        /// </summary>
        public Result BuildGrid(Grid g, string sType)
		{
			Result result = Result.Success;
            string sText;
            GridColumn c;
			//colum 0
            c = new GridColumn("gcLOSAssetKey", "gcLOSAssetKey");
			// The key column stays hidden but still carries the value that GraphLOS,
			// ViewEffectedAssets and CreateGroupProject read from the selected row.
			c.HideAlways = true;
            g.Columns.Add(c);
			//colum 1
            sText = "AssetType";
            result += LoadLocalString(ref sText, sText);			
			c = new GridColumn("gcAssetType", sText);
            g.Columns.Add(c);
            sText = "UnitType";
            result += LoadLocalString(ref sText, sText);			
			c = new GridColumn("gcUnitType", sText);
            g.Columns.Add(c);
            sText = "AssetGroup";
            result += LoadLocalString(ref sText, sText);
            c = new GridColumn("gcAssetGroup", sText);
            g.Columns.Add(c);

            if (sType == "Budget")
            {
                result += BuildBudgetGrid(ref g);
            }
            else if(sType == "LOSGoal")
            {
                result += BuildLOSGoalGrid(ref g);
            }

            sText = "BudgetDiff";
            result += LoadLocalString(ref sText, sText);			
			c = new GridColumn("gcBudgetDifference", sText);
			c.Format = EditBox.TextFormats.Money;
			c.DecimalPlaces = 2;
            g.Columns.Add(c);
			sText = "NumAssetsEffected";
            result += LoadLocalString(ref sText, sText);			
			c = new GridColumn("gcNumAssetsEffected", sText);
            c.DataType = DataType.Integer;
            c.Width = System.Web.UI.WebControls.Unit.Pixel(80);
            g.Columns.Add(c);
            sText = "RemainingAssetsBelowGoal";
            result += LoadLocalString(ref sText, sText);
            c = new GridColumn("gcAssetsRemainingBelowGoal", sText);
            c.Width = System.Web.UI.WebControls.Unit.Pixel(100);
            g.Columns.Add(c);
			return result;
		}

        /// <summary>
        /// Column order here must match the middle of the Budget table: budgeted amount, LOS goal,
        /// expected LOS, current LOS, required budget.
        /// </summary>
        public Result BuildBudgetGrid(ref Grid g)
        {
            Result result = Result.Success;
            string sText;
            GridColumn c;

            sText = "BudgetedAmount";
            result += LoadLocalString(ref sText, sText);
            c = new GridColumn("gcBudgetedAmount", sText);
            c.Format = EditBox.TextFormats.Money;
            c.DecimalPlaces = 2;
            g.Columns.Add(c);
            
            sText = "LOSGoal";
            result += LoadLocalString(ref sText, sText);
            c = new GridColumn("gcLOSGoal", sText);
            c.DecimalPlaces = 2;
            g.Columns.Add(c);
            
            sText = "ExpectedLOS";
            result += LoadLocalString(ref sText, sText);
            c = new GridColumn("gcExpectedLOS", sText);
            c.DecimalPlaces = 2;
            c.Format = EditBox.TextFormats.Decimal;
            g.Columns.Add(c);
            
            sText = "CurrentLOS";
            result += LoadLocalString(ref sText, sText);
            c = new GridColumn("gcCurrentLOS", sText);
            c.DecimalPlaces = 2;
            c.Format = EditBox.TextFormats.Decimal;
            g.Columns.Add(c);
            
            sText = "RequiredBudget";
            result += LoadLocalString(ref sText, sText);
            c = new GridColumn("gcRequiredBudget", sText);
            c.DecimalPlaces = 2;
            c.Format = EditBox.TextFormats.Money;
            g.Columns.Add(c);
            
            return result;
        }

        /// <summary>
        /// Column order here must match the middle of the LOSGoal table: LOS goal, required budget,
        /// budgeted amount.
        /// </summary>
        public Result BuildLOSGoalGrid(ref Grid g)
        {
            Result result = Result.Success;
            string sText;
            GridColumn c;

            sText = "LOSGoal";
            result += LoadLocalString(ref sText, sText);
            c = new GridColumn("gcLOSGoal", sText);
            c.DecimalPlaces = 2;
            g.Columns.Add(c);
            sText = "RequiredBudget";
            result += LoadLocalString(ref sText, sText);
            c = new GridColumn("gcRequiredBudget", sText);
            c.Format = EditBox.TextFormats.Money;
            c.DecimalPlaces = 2;
            g.Columns.Add(c);
            sText = "BudgetedAmount";
            result += LoadLocalString(ref sText, sText);
            c = new GridColumn("gcBudgetedAmount", sText);
            c.Format = EditBox.TextFormats.Money;
            c.DecimalPlaces = 2;
            g.Columns.Add(c);

            return result;
        }

        
        /// <summary>
        /// Returns 0 and 10 with an empty name unless the inspection index loads with data, in
        /// which case its low range, high range and name are used.
        /// </summary>
        public Result GetMinMaxLOS(int InspIndexKey, out double minLOS, out double maxLOS, out string idxName)
        {
            Result result = Result.Success;
            minLOS = 0.0;
            maxLOS = 10.0;
            idxName = "";

            IAssetInspectionIndex inspIdx = (IAssetInspectionIndex)NewComponent<IAssetInspectionIndex>();
            inspIdx.InspectionIndexKey = InspIndexKey;
            result += inspIdx.LoadByKey();
            // result started as Success, so this check reflects only the index load. A success
            // that finds no data keeps the defaults.
            if (result.IsSuccess && !result.IsNoDataFound)
            {
                minLOS = Converter.CastToDouble(inspIdx.LowRange);
                maxLOS = Converter.CastToDouble(inspIdx.HighRange);
                idxName = inspIdx.InspectionIndex;
            }
            return result;
        }

        /// <summary>
        /// Does a linear scan for the first record whose [0] matches key. It always returns
        /// Success, so callers must check alRecord for null.
        /// </summary>
        public Result GetRecordFromResultData(int key, out ArrayList alRecord)
        {
            Result result = Result.Success;
            bool bFound = false;
            alRecord = null;
            if (m_alResultData != null)
            {
                for (int i = 0; i < m_alResultData.Count; i++)
                {
                    alRecord = (ArrayList)m_alResultData[i];
                    if (Converter.CastToInt(alRecord[0]) == key)
                    {
                        bFound = true;
                        break;
                    }
                }
            }
            // The loop variable still holds the last record scanned, so it is cleared when no
            // match was found.
            if (!bFound)
                alRecord = null;
            return result;
        }

        /// <summary>
        /// Only the first selected row is used. A missing grid state does nothing and returns
        /// Success.
        /// </summary>
        public Result GraphLOS()
        {
            Result result = Result.Success;
            GridState rState = (GridState)GetControlValueContaining("gdResults");
            if (rState != null)
            {
                if (rState.SelectedRows.Count > 0)
                {
                    int key = Converter.CastToInt(rState.SelectedRows[0].Cells["gcLOSAssetKey"].Value);
                    ArrayList alRecord = null;
                    result += GetRecordFromResultData(key, out alRecord);
                    double minLOS = 0;
                    double maxLOS = 0;
                    string idxName = "";
                    ILOSAsset loda = (ILOSAsset)NewComponent("Welririx.Planning.LOSAsset");
                    if (loda != null)
                    {
                        loda.LOSAssetKey = key;
                        result += loda.LoadByKey();
                        // result accumulates from the start, so this checks every step so far,
                        // including the asset load.
                        if (result.IsSuccess)
                        {
                            result += this.GetMinMaxLOS(((IAssetInspectionIndex)loda.AssetInspectionIndex).InspectionIndexKey, out minLOS, out maxLOS, out idxName);
                        }
                    }
                    // If the asset could not be made or loaded, min and max both stay 0 and this
                    // warning is shown with an empty name. If the index loaded with no data, the 0
                    // to 10 defaults pass.
                    if (minLOS == maxLOS || maxLOS == 0.0)
                    {
                        result += OpenMessageBox(LoadLocalString("NotSpecifiedLowAndHighRange", new string[]{idxName}), CmdShowMessageBox.MessageBoxType.warn);
                    }
                    else if (result.IsSuccess)
                    {
                        if (alRecord != null)
                        {
                            // The graph applet receives the record's condition asset keys, the LOS
                            // range, the calculation date and the index name.
                            result += CallChildApplet("Welririx.AssetManagement.LOSGraphApplet", null
                                , (ArrayList)alRecord[5]//passing in the array of condition asset keys
                                , minLOS
                                , maxLOS
                                , m_calculationDate
                                , idxName);
                        }
                    }
                }
                else
                {
                    string sMessage = "RowRequired";
                    result += LoadLocalString(ref sMessage, sMessage);
                    result += OpenMessageBox(sMessage);
                }
            }

            return result;
        }

        /// <summary>
        /// Opens the affected-assets applet for the first selected row's record, passing its
        /// condition key list and its affected count from [1].
        /// </summary>
        public Result ViewEffectedAssets()
        {
            Result result = Result.Success;
            GridState rState = (GridState)GetControlValueContaining("gdResults");
            if (rState != null)
            {
                if (rState.SelectedRows.Count > 0)
                {
                    int key = Converter.CastToInt(rState.SelectedRows[0].Cells["gcLOSAssetKey"].Value);
                    ArrayList alRecord = null;
                    result += GetRecordFromResultData(key, out alRecord);
                    
                    if (result.IsSuccess)
                    {
                        if (alRecord != null)
                        {
                            result += CallChildApplet("Welririx.AssetManagement.LOSEffectedAssetsApplet", null
                                , (ArrayList)alRecord[5]
                                , Converter.CastToInt(alRecord[1]));
                        }
                    }
                }
                else
                {
                    string sMessage = "RowRequired";
                    result += LoadLocalString(ref sMessage, sMessage);
                    result += OpenMessageBox(sMessage);
                }
            }
            return result;
        }

        /// <summary>
        /// Passes the selected key, the condition asset keys and the affected count to the group
        /// project applet. The license check in InitialLoad only hides labels and is not repeated
        /// here.
        /// </summary>
        public Result CreateGroupProject()
        {
            Result result = Result.Success;
            GridState rState = (GridState)GetControlValueContaining("gdResults");
            if (rState != null)
            {
                if (rState.SelectedRows.Count > 0)
                {
                    int key = Converter.CastToInt(rState.SelectedRows[0].Cells["gcLOSAssetKey"].Value);
                    ArrayList alRecord = null;
                    result += GetRecordFromResultData(key, out alRecord);

                    if (result.IsSuccess)
                    {
                        if (alRecord != null)
                        {
                            result += CallChildApplet("Welririx.AssetManagement.LOSCreateGroupProjectApplet", null
                                , key
                                , (ArrayList)alRecord[5]//passing in the array of condition asset keys
                                , Converter.CastToInt(alRecord[1]));//the number of assets effected
                        }
                    }
                }
                else
                {
                    string sMessage = "RowRequired";
                    result += LoadLocalString(ref sMessage, sMessage);
                    result += OpenMessageBox(sMessage);
                }
            }
            return result;
        }
	}
}
