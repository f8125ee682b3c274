/*
 * Backs a search view for observation positions. It rewrites the bindings of the search boxes and
 * grid columns to a business object named by the virtual m_BIND and m_MONIKER members, and builds
 * filter conditions from the search form. It also adds, edits or deletes position records directly
 * from grid edits. Each grid add, update or delete event creates a fresh component from m_MONIKER,
 * copies the grid values into it and runs the change inside a transaction. When a change is
 * rejected, the grid is refreshed with PerformSearch. m_ParentKey is set by InitView and carried
 * between requests through the PARENT_KEY state value, which the state overrides save, restore and
 * clear.
 */
using System;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.SystemAdministration;
using Welririx.Exceptions;
using Welririx.Search;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using System.Collections;
using System.Reflection;
using Welririx.Core.AccessControl;
using Welririx.User;

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for AssetInspObsPosSearchApplet.
	/// </summary>
	public class AssetInspObsPosSearchApplet : SearchApplet
	{
        /// <summary>
        /// Set by InitView and kept across requests only through the PARENT_KEY state value;
        /// RetrieveStateSettings reloads it on each request.
        /// </summary>
        protected String m_ParentKey;

        /// <summary>
        /// Full moniker of the position component to create and search, virtual so a derived view
        /// can name its own component. PerformSearch needs at least three dot-separated parts: for
        /// "A.B.C" the search ID becomes "B.C".
        /// </summary>
        protected virtual String m_MONIKER { get { return ""; } }

        /// <summary>
        /// Prefix put before every search and grid binding and every search field name. With a bind
        /// of "Pos", a column bound to "Code" becomes "Pos.Code" and the code filter targets
        /// "Pos.Code".
        /// </summary>
        protected virtual String m_BIND { get { return ""; } }


        protected override string PageUrl
        {
            get { return PagePath + "/../AssetManagementApplet/Inspections/AssetInspObsPosSearch.ascx"; }
        }

        protected override Result SetDefaultValues()
        {
            Result result = base.SetDefaultValues();
            return result;
        }

        protected override Result RetrieveStateSettings()
        {
            Result result = base.RetrieveStateSettings();
            // Restored after the base settings so a postback keeps the key that was passed to
            // InitView.
            m_ParentKey = (string)GetStateValue("PARENT_KEY");

            return result;
        }

        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);

            SaveStateValue("PARENT_KEY", m_ParentKey);
        }

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            ClearStateValue("PARENT_KEY");
        }

        public Result InitView(String inspType)
        {
            // Stored before the view opens so SaveStateSettings can persist it under PARENT_KEY.
            m_ParentKey = inspType;

            return InitView(true, true, PagePath + "/../AssetManagementApplet/Inspections/AssetInspObsPosSearch.ascx");
        }

        #region Instance Methods

        protected override Result InitialLoad()
        {
            Result result = Result.Success;
            // Binds are rewritten before base.InitialLoad runs, so the base load works with the
            // prefixed names. Each control is looked up by ID and skipped if it is absent.
            EditBox ebPos = FindControl("SearchEdit_ebPosCode") as EditBox;
            if (ebPos != null)
            {
                ebPos.Bind = m_BIND + "." + ebPos.Bind;
                ebPos.Moniker = m_MONIKER;
            }
            EditBox ebDesc = FindControl("SearchEdit_ebPosDesc") as EditBox;
            if (ebDesc != null)
            {
                ebDesc.Bind = m_BIND + "." + ebDesc.Bind;
                ebDesc.Moniker = m_MONIKER;
            }

            Grid grid = FindControl("gObsPositions") as Grid;
            if (grid != null)
            {
                // Every grid column gets the same prefix and moniker, which is why GetGridCellData
                // later matches columns by bind suffix.
                foreach (GridColumn column in grid.Columns)
                {
                    column.Bind = m_BIND + "." + column.Bind;
                    column.Moniker = m_MONIKER;
                }
            }
            result = base.InitialLoad();
            return result;
        }

        /// <summary>
        /// Runs when a row is added to the gObsPositions grid. If no grid state is found or
        /// NewComponent returns null, nothing happens and the result stays Success.
        /// </summary>
        public Result OnAddObsPosition()
        {
            Result result = Result.Success;
            GridState gridState = (GridState)GetControlValueContaining("gObsPositions");
            
            if (gridState != null)
            {
            if (gridState != null)
            {
                // Only the first added row is read, with its cells in the fixed order code,
                // description, effective date, expiry date.
                String posCode = (String)gridState.AddedRows[0].Cells[0].Value;
                String posDesc = (String)gridState.AddedRows[0].Cells[1].Value;
                DateTime effDate = (DateTime)gridState.AddedRows[0].Cells[2].Value;
                DateTime expDate = (DateTime)gridState.AddedRows[0].Cells[3].Value;

                IComponent posCmpt = NewComponent(m_MONIKER);
                if (posCmpt != null)
                {
                    // Accepts the dates when the effective date is on or before the expiry date,
                    // or when only the expiry date is unset (DateTime.MinValue). Example:
                    // effective day 10 with expiry MinValue passes the second test. Effective day
                    // 10 with expiry day 5 fails both tests, and the ExpireBeforeEffective message
                    // is shown instead.
                    if ((effDate.Date <= expDate.Date) || (effDate.Date != DateTime.MinValue && expDate.Date == DateTime.MinValue))
                    {
                        posCmpt.SetProperty("Code", posCode);
                        posCmpt.SetProperty("Description", posDesc);
                        posCmpt.SetProperty("EffectiveDate", effDate.Date);
                        posCmpt.SetProperty("ExpireDate", expDate.Date);
                        // The transaction is opened after the properties are set and is named, so
                        // the commit or rollback below ends the same one.
                        posCmpt.BeginTransaction("AddPosition");

                        Type posType = posCmpt.GetType();
                        // AddObsPosition is looked up by reflection on the runtime type. If that
                        // type has no such method, nothing is inserted, the result stays Success
                        // and the transaction is committed.
                        MethodInfo addObsPos = posType.GetMethod("AddObsPosition");
                        if (addObsPos != null)
                            result += (Result)addObsPos.Invoke(posCmpt, null);


                        if (result.IsSuccess)
                        {
                            posCmpt.CommitTransaction("AddPosition");
                        }
                        else
                        {
                            if (result.Code == 6011) // attempt to add 2 record with same key
                            {
                                result = Page.AddCommand(new CmdSetPageLevelMsg("", LoadLocalString("IDAlreadyTaken", GetType().BaseType), true));
                                result += PerformSearch();
                            }
                            // The transaction is rolled back on every failure, and the grid is
                            // searched again so the rejected row is replaced by stored data.
                            posCmpt.RollBackTransaction("AddPosition");
                            result += PerformSearch();
                        }
                    }
                    else // Expiry date before effective date
                    {
                        result = Page.AddCommand(new CmdSetPageLevelMsg("", LoadLocalString("ExpireBeforeEffective", GetType().BaseType), true));
                        result += PerformSearch();
                    }
                }
            }
            }
            return result;
        }

        /// <summary>
        /// Runs when a grid row is edited. The record is reloaded by the Code in the single updated
        /// row, then the description and dates from that row replace the stored values. Nothing is
        /// saved when the load fails or finds no data.
        /// </summary>
        public Result OnEditObsPosition()
        {
            Result result = Result.Success;
            IComponent posCmpt = NewComponent(m_MONIKER);
            if (posCmpt != null)
            {
                posCmpt.SetProperty("Code", GetGridCellData("Code").ToString());
                result = posCmpt.Load();
                if (result.IsSuccess && !result.IsNoDataFound)
                {
                    // First validate effective and expiry dates.
                    DateTime expDate = (DateTime)GetGridCellData("ExpireDate");
                    DateTime effDate = (DateTime)GetGridCellData("EffectiveDate");
                    // Uses the same date rule as OnAddObsPosition. On failure the view is marked
                    // clean and the grid is searched again, so the edit is not kept.
                    if ((effDate.Date <= expDate.Date) || (effDate.Date != DateTime.MinValue && expDate.Date == DateTime.MinValue))
                    {
                        posCmpt.SetProperty("Description", GetGridCellData("Description").ToString());
                        posCmpt.SetProperty("ExpireDate", expDate.Date);
                        posCmpt.SetProperty("EffectiveDate", effDate.Date);

                        // Update runs only when BeginTransaction succeeds. A failed update is
                        // rolled back and its error stays in the returned result.
                        result = posCmpt.BeginTransaction();
                        if (result.IsSuccess)
                        {
                            result = posCmpt.Update();
                            if (result.IsSuccess)
                            {
                                result += posCmpt.CommitTransaction();
                            }
                            else
                            {
                                result += posCmpt.RollBackTransaction();
                            }
                        }
                        else
                        {
                            result += PerformSearch();
                        }
                    }
                    else // Expiry date before effective date
                    {
                        result = Page.AddCommand(new CmdSetPageLevelMsg("", LoadLocalString("ExpireBeforeEffective", GetType().BaseType), true));
                        this.IsClean = true;
                        result += PerformSearch();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the grid state of the control that raised the event. Only the first entry of its
        /// DeletedKeys list is used, taken as the Code of the record to delete.
        /// </summary>
        public Result OnDeleteObsPosition(params object[] keys) 
        {
            Result result = Result.Success;
            IComponent posCmpt = NewComponent(m_MONIKER);

            Object oGridState = GetControlValue(VContext.SourceID);
            if (oGridState is GridState && posCmpt != null)
            {
                ArrayList keyArray = ((GridState)oGridState).DeletedKeys;
                posCmpt.SetProperty("Code", (string)keyArray[0]);
                // Delete runs only if the load found the record.
                result = posCmpt.Load();
                if (posCmpt.IsLoaded)
                {
                    result += posCmpt.Delete();
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the value of the first cell in the grid's only updated row whose column bind
        /// ends with sBind; for example "Code" matches "Pos.Code". The empty string is returned
        /// when the grid name is not found, there is no grid state, the number of updated rows is
        /// not exactly one, or no column matches.
        /// </summary>
        public Object GetGridCellData(string sBind)
        {
            Object cellData = "";
            String gridName = "";
            gridName = GetGridName("gObsPositions");
            if (gridName.Length > 0)
            {
                GridState gObsPosState = GetControlValue(gridName) as GridState;

                if (gObsPosState != null)
                {
                    GridState.GridRowCollection grColl = null;
                    grColl = gObsPosState.UpdatedRows;

                    if (grColl.Count == 1)
                    {

                        foreach (GridState.GridCell cell in grColl[0].Cells)
                        {
                            // Suffix matching is needed because InitialLoad prefixed every column
                            // bind with m_BIND.
                            if (cell.Column.ID != null && cell.Column.Bind.EndsWith(sBind))
                            {
                                cellData = cell.Value;
                                break;
                            }
                        }
                    }
                }
            }
            return cellData;
        }

        /// <summary>
        /// Returns the first control-value key that ends with sName, so a key with a container
        /// prefix still matches. Returns an empty string when no key does.
        /// </summary>
        private String GetGridName(String sName)
        {
            String retGridName = "";
            String ctrlName = "";
            IDictionaryEnumerator enumerator = VContext.ControlValues.GetEnumerator();
            if (enumerator != null)
            {
                while (enumerator.MoveNext())
                {
                    ctrlName = enumerator.Key.ToString();
                    if (ctrlName.EndsWith(sName))
                    {
                        retGridName = ctrlName;
                        break;
                    }
                }
            }
            return retGridName;
        }
        #endregion

        /// <summary>
        /// Builds the where conditions from the search form and passes them to
        /// PerformSearchAddingWhereOps. Each condition is tied to the search ID made from the
        /// second and third dot-separated parts of m_MONIKER.
        /// </summary>
        public override Result PerformSearch()
        {
            Result result = Result.Success;
            String[] monikerParts = m_MONIKER.Split('.');
            String opCommonID = "";
            opCommonID = monikerParts[1] + "." + monikerParts[2];

			string posCode = NullDefault.StringDefault;
			string posDesc = NullDefault.StringDefault;
			string effectiveOnly = NullDefault.StringDefault;
			DBOperativeCollection collection = new DBOperativeCollection();

			effectiveOnly = Converter.CastToString(GetControlValueContaining("cbEffectiveOnly"));
			// The effective-only filter is added for any checkbox value except the exact "False"
			// string. It keeps rows whose effective date is null or on or before today and whose
			// expiry date is null or after today, so a row expiring today is left out.
			if(!effectiveOnly.Equals(Boolean.FalseString))
			{
                DBOperativeCollection effectiveCollection = new DBOperativeCollection();
				effectiveCollection.Add(new IDOperativeByCommonID(opCommonID, m_BIND + ".EffectiveDate", ComparisonOperator.Is, "null"));
				effectiveCollection.Add(new IDOperativeByCommonID(opCommonID, m_BIND + ".EffectiveDate", ComparisonOperator.LteqDate, ServerApplication.GetDateToday()));
                collection.Add(new IDOpNestCollection(effectiveCollection, Concatinator.Or, Concatinator.And));

                DBOperativeCollection expireCollection = new DBOperativeCollection();
                expireCollection.Add(new IDOperativeByCommonID(opCommonID, m_BIND + ".ExpireDate", ComparisonOperator.Is, "null"));
                expireCollection.Add(new IDOperativeByCommonID(opCommonID, m_BIND + ".ExpireDate", ComparisonOperator.Gt, ServerApplication.GetDateToday()));
                collection.Add(new IDOpNestCollection(expireCollection, Concatinator.Or, Concatinator.And));
			}

			// Code and description filters are substring matches, added only when the box is not
			// empty. An empty form therefore returns every row, subject only to the effective
			// filter.
			posCode = Converter.CastToString(GetControlValueContaining("ebPosCode"));
			if (!String.IsNullOrEmpty(posCode)  )
			{
				collection.Add(new IDOperativeByCommonID(opCommonID, m_BIND + ".Code", ComparisonOperator.Contains, posCode));
			}

			posDesc = Converter.CastToString(GetControlValueContaining("ebPosDesc"));
			if (!String.IsNullOrEmpty(posDesc) )
			{
				collection.Add(new IDOperativeByCommonID(opCommonID, m_BIND + ".Description", ComparisonOperator.Contains, posDesc));
			}


			result = PerformSearchAddingWhereOps(collection);
            return result;
        }      
	}
}
