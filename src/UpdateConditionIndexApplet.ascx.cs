/*
 * Runs the add/update dialog for an inspection index of one asset type. InitView records the mode
 * in m_indexKey (1 for a new index, otherwise the key being edited) and the asset type in state,
 * then opens the page modally. SetDefaultValues registers the AssetInspectionIndex component under
 * m_CondIndex, and InitialLoad loads it by key when updating. The event-handler and curve-formula
 * pickers open EventNamesApplet and write the chosen row's key back into that component through
 * callbacks. SaveIndexButton checks the handlers, the low/high range and name uniqueness, then
 * updates or creates the record and closes with its key.
 */
using System;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Applets;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.AssetManagement
{
    public class UpdateConditionIndexApplet : ChildVisualApplet
    {
        /// <summary>
        /// ID under which the index component is kept in CompList; every lookup in this class uses
        /// it.
        /// </summary>
        const string m_CondIndex = "AssetInspectionIndex";
        /// <summary>
        /// 1 means a new index; any larger value is the key of the index being edited. It is
        /// carried between requests as PARENT_KEY.
        /// </summary>
        private int               m_indexKey;

        #region Public Methods
        public Result InitView(int AssetType)
        {
            m_indexKey = 1; // Adding New Condition Index

            // ASSET_TYPE is read later by InitialLoad, GetEventHandler and SaveIndexButton, and is
            // cleared in CleanUpStateSettings.
            SaveStateValue("ASSET_TYPE", AssetType);

            string path = PagePath + "/Inspections/UpdateConditionIndex.aspx";
            OpenModalWindow(path, 600, 436, "Add Inspection Index Information");

            return (Result.Success);
        }

        public Result InitView(int indexKey, int AssetType)
        {
            m_indexKey = indexKey; // Updating Inspection Condition Index

            SaveStateValue("ASSET_TYPE", AssetType);

            string path = PagePath + "/Inspections/UpdateConditionIndex.aspx";
            OpenModalWindow(path, 600, 436, "Update Inspection Index Information");

            return (Result.Success);
        }
        #endregion Public Methods

        #region Protected Methods

        protected override Result InitialLoad()
        {
            Result result = Result.Success;
            int iAssetType = GetStateValue<int>("ASSET_TYPE");

            // Only for sewer assets does the cbShowLH checkbox, if found, get its caption from the
            // ShowOnCondition string; other asset types leave it unchanged.
            if (iAssetType == (int)AssetTypeModel.EnumAssetTypes.Sewer)
            {
                CheckBox chkShowLH = FindControl<CheckBox>("cbShowLH");
                if (chkShowLH != null)
                {
                    chkShowLH.Text = LoadLocalString("ShowOnCondition");
                }

            }
            
            //Get the AssetInspectionIndex object if this is a update action
            if (m_indexKey > 1)
            {
                IAssetInspectionIndex condIndex =
                    (IAssetInspectionIndex)CompList.GetByID(m_CondIndex);
                // The component is cleared and given only the key before LoadByKey, and that
                // load's Result becomes the return value; for example, m_indexKey 42 loads index
                // 42.
                condIndex.Clear();
                condIndex.InspectionIndexKey = m_indexKey;
                result = condIndex.LoadByKey();
            }
            
            return result;
        }

        protected override string PageUrl
        {
            get
            {
                return this.PagePath + "/Inspections/UpdateConditionIndex.aspx";
            }
        }

        protected override Result SetDefaultValues()
        {
            Result result = base.SetDefaultValues();

            // Registers the component under m_CondIndex; the CompList.GetByID lookups in the other
            // methods depend on this having run.
            CompList.Add(
                "Welririx.AssetManagement.AssetInspectionIndex",
                m_CondIndex);

            return result;
        }

        protected override Result RetrieveStateSettings()
        {
            Result result = base.RetrieveStateSettings();

            // The cast expects SaveStateSettings to have stored PARENT_KEY on an earlier request.
            m_indexKey =
                (int)GetStateValue("PARENT_KEY");

            return result;
        }

        protected override void SaveStateSettings(bool final)
        {
            base.SaveStateSettings(final);

            this.SaveStateValue(
                "PARENT_KEY",
                m_indexKey);
        }

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();

            // ASSET_TYPE is saved by InitView rather than by SaveStateSettings, but it is cleared
            // here together with PARENT_KEY.
            this.ClearStateValue("PARENT_KEY");
            this.ClearStateValue("ASSET_TYPE");
        }

        #endregion Protected Methods

        #region Event Handler Process

        public Result GetEventHandler()
        {
            // Looks up the event name for the stored asset type. Only when that name is non-blank
            // does it open EventNamesApplet, filtered by the name, with AddEventHandler as the
            // callback; a blank name returns Success without opening anything.
            Result res = Result.Success;

            int iAssetType = (int)GetStateValue("ASSET_TYPE");
            string ruleFilter = "";
            
            ruleFilter = GetEventName(iAssetType);

            if (ruleFilter != null && ruleFilter.Trim() !="")
            {
				EventDelegate dele;

				dele = new EventDelegate(this.AddEventHandler);
				res = CallChildApplet("Welririx.AssetManagement.EventNamesApplet", dele, m_CondIndex, ruleFilter);
            }

            return res;
        }

        public Result AddEventHandler(params Object[] obj)
        {
            Result res = Result.Success;

            if (obj.Length > 0)
            {
                // The picker's GridState is expected as the first argument. The first selected
                // row's gridHandlerKey cell is parsed as an int (for example "17" becomes 17) and
                // the handler is loaded by that key; an empty selection leaves the handler
                // unchanged.
                GridState gs                    = (GridState)obj[0];
                IAssetInspectionIndex condIndex = (IAssetInspectionIndex)CompList.GetByID(m_CondIndex);

                if (gs.SelectedRows.Count > 0)
                {
                    condIndex.EventHandler.HandlerKey = 
                        int.Parse((String)gs.SelectedRows[0].Cells.GetByInternalColumnID("gridHandlerKey").Value);

                    res = condIndex.EventHandler.LoadByKey();
                }
            }
            return res;
        }
        #endregion

        #region Curve Formula Process

        public Result GetPredictionCurveFormula()
        {
            Result res = Result.Success;
            EventDelegate dele = new EventDelegate(AddPredictionCurveFormula);

            // Uses the same picker, filtered by PredictionCurveFormular; the literal
            // "AssetInspectionIndex" here is the same value as m_CondIndex.
            res = CallChildApplet("Welririx.AssetManagement.EventNamesApplet", dele, "AssetInspectionIndex", "PredictionCurveFormular");
            return res;
        }

        public Result AddPredictionCurveFormula(params Object[] obj)
        {
            Result res = Result.Success;
            IAssetInspectionIndex condIndex = (IAssetInspectionIndex)CompList.GetByID(m_CondIndex);
            
            // Ignores a null argument list, an empty one, or a first argument that is not a
            // GridState.
            if (obj != null && obj.Length > 0 &&
                obj[0] is GridState)
            {
                GridState gs = (obj[0] as GridState);
                if (gs != null && gs.SelectedRows.Count > 0)
                {

                    int curveKey =
                        int.Parse((String)gs.SelectedRows[0].Cells.GetByInternalColumnID("gridHandlerKey").Value);

                    // Only keys above 1 are applied; a selected key of 1 or lower leaves
                    // CurveFormular as it was.
                    if (curveKey > 1)
                    {
                        condIndex.CurveFormular.HandlerKey = curveKey;
                        condIndex.CurveFormular.LoadByKey();
                    }
                }
            }

            return res;
        }


        #endregion Curve Formula Process

        //Button Functionality
        public Result SaveIndexButton()
        {
            // Save flow: resolve the named handler and curve, validate the controls and the range,
            // then either update the existing index or insert a new one. Each path checks that no
            // other index of the same asset type uses the same name.
            Result result = Result.Success;
            
            IAssetInspectionIndex condIndex = (IAssetInspectionIndex)CompList.GetByID(m_CondIndex);
            if ( condIndex != null )
            {
                // When a display name is filled in, the handler is looked up by that name so its
                // key matches; the results of both lookups are added together into result.
                if (!string.IsNullOrEmpty(condIndex.EventHandler.HandlerDisplayName))
                {
                    result += condIndex.EventHandler.LoadByID();
                }

                if (!string.IsNullOrEmpty(condIndex.CurveFormular.HandlerDisplayName))
                {
                    result += condIndex.CurveFormular.LoadByID();
                }

                // A failed lookup, or a name with no match, stops the save and returns that result
                // before any validation.
                if (!result.IsSuccess || result.IsNoDataFound)
                {
                    return result;
                }
                
                // If control validation fails, result stays unchanged, nothing is saved and the
                // dialog stays open.
                if (ValidatePageControls() == false)
                {
                }
                else if (condIndex.HighRange < condIndex.LowRange || 
                         (condIndex.HighRange == condIndex.LowRange && 
                            condIndex.HighRange != 0 && 
                            condIndex.LowRange != 0))
                {
                    // Rejects a High value below Low, and rejects equal bounds unless both are 0.
                    // For example, 8–3 and 5–5 fail, while 0–0 and 3–8 pass.
                    string mesg = "HighGreaterThanLow";
                    
                    result = LoadLocalString(
                        ref mesg,
                        "HighGreaterThanLow");

                    // The error message is attached to lowRangeEditBox.
                    result += SetValidationMessage("lowRangeEditBox", mesg);

                }
                else if (condIndex.InspectionIndexKey > 1) // Update TBL_INSPECTION_IDX
                {
                    // Condition label should be unique
                    // condindex key greater than 1 means this is a UPDATE 
                    bool bProceedUpdate = true;
                    // Update path: a second component is loaded by asset type and index name.
                    // Finding a record with a different key means another index already uses the
                    // name, so the update is refused; finding no record, or this index's own key,
                    // lets the update go ahead.
                    IAssetInspectionIndex newIndex = 
                        (IAssetInspectionIndex)NewComponent("Welririx.AssetManagement.AssetInspectionIndex");
                    
                    if (newIndex != null)
                    {
                        int iAssetType = (int)GetStateValue(
                            "ASSET_TYPE");
                        
                       	newIndex.AssetType.AssetType = iAssetType;
						                       	
                       	newIndex.InspectionIndex = condIndex.InspectionIndex;
                        result = newIndex.LoadByID();
                        
                        if(result.IsSuccess && 
                                !result.IsNoDataFound)
                        {
                            if(newIndex.InspectionIndexKey != condIndex.InspectionIndexKey)
                            {
                                string mesg = "DuplicateIndex";
                    
                                result = LoadLocalString(
                                    ref mesg,
                                    "DuplicateIndex");

                                result += SetValidationMessage("conditionIndexEditBox", mesg);
                                bProceedUpdate = false;
                            }
                        } 

                        if(bProceedUpdate)
                        {
                            // update the index record
                            result = condIndex.UpdateIndex();
                            // Closes with true and the key only after a successful update; a
                            // failed update keeps the dialog open and returns the failure.
                            if(result.IsSuccess)
                            {
                                result = CloseModalView(
                                    true,
                                    condIndex.InspectionIndexKey);
                            }
                        }
                        
                    }
                }
                else // Insert to TBL_INSPECTION_IDX
                {
                    // Insert path: the name lookup must return no data; any other outcome leads to
                    // the duplicate message.
                    IAssetInspectionIndex newIndex = 
                        (IAssetInspectionIndex)NewComponent("Welririx.AssetManagement.AssetInspectionIndex");
                    if (newIndex != null)
                    {
                        int iAssetType = (int)GetStateValue(
                            "ASSET_TYPE");
                        
                       	newIndex.AssetType.AssetType = iAssetType;
						                       	
                       	newIndex.InspectionIndex = condIndex.InspectionIndex;
                        result = newIndex.LoadByID();
                        if(result.IsNoDataFound)
                        {
                            //Determine Calculation Order
                            IAssetInspectionIndexCollection idxColList = (IAssetInspectionIndexCollection)NewComponent("Welririx.AssetManagement.AssetInspectionIndexCollection");
                            if(idxColList != null)
                            {
                                idxColList.AssetType = iAssetType;
                                result = idxColList.Load();

                                // The new index is placed after the existing ones for this asset
                                // type; for example, 4 loaded indexes give a CalculationOrder of
                                // 5.
                                condIndex.CalculationOrder =  idxColList.Count + 1;
                            }
                            
                            // The asset type is copied onto the component before CreateIndex, so
                            // the new record belongs to the dialog's asset type.
                            condIndex.AssetType.AssetType = iAssetType;
                            // insert the new index record
                            result = condIndex.CreateIndex();
                            if(result.IsSuccess)
                            {
                                result = CloseModalView(
                                    true,
                                    condIndex.InspectionIndexKey);
                            }
                        }
                        else
                        {
                            string mesg = "DuplicateIndex";
                            
                            result = LoadLocalString(
                                ref mesg,
                                "DuplicateIndex");

                            result += SetValidationMessage("conditionIndexEditBox", mesg);


                        }
                    }
                }
            }
            
            
            return result;
        }

        public Result CloseIndexButton()
        {
            Result result = Result.Success;

            // Closes without the success flag or the key that SaveIndexButton passes.
            result = CloseModalView();
            
            return result;
        }

        private string GetEventName(int iAssetType)
        {
            
            // Creates a fresh asset-type component and sets only its type before reading
            // IndexCalcEventName. A null name is returned as an empty string, so the caller's
            // blank check covers both cases.
            IAssetType comp = ServerApplication.NewComponent<IAssetType>();
            comp.AssetType = iAssetType;

            return (comp.IndexCalcEventName ?? string.Empty);
        }
    }
}
