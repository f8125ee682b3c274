/*
 * Handles the asset and budget lookup popups of the inspection cost entry applet, and saves a
 * vehicle cost row after it is edited in the grid. Each Event method opens the shared asset lookup
 * child applet, filtered by the ID typed in the calling control. Each matching On...Close callback
 * receives the lookup's GridState and copies the chosen asset's key, type and rate into the grid
 * editor row, the page controls or the cost components held in CompList. The vehicle inline path
 * sets m_bSetVehicleFieldsAfterAssetInlinePopup, and RuleUpdateVehicleGrid reads it to decide
 * whether to keep the rate in the grid or take it again from the vehicle type.
 * RuleUpdateVehicleGrid clears the flag again before it returns.
 */
using System;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Types;
using Welririx.UI.Web.AjaxGrid;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Util;
using Welririx.UI.Search;
using Welririx.WorkManagement;
using Welririx.Component.Extensions;
using Welririx.Reports;
using Welririx.AssetManagement.Plant;
using Welririx.Resources;
using Welririx.AssetManagement.Fleet;
using Welririx.AssetManagement.FleetEquip;
using Welririx.Vehicles;
using Welririx.Expressions;
using Welririx.Component.DataTypes;

namespace Welririx.AssetManagement
{
    public partial class INSPCostsAddApplet : Welririx.UI.Web.VisualApplet
    {
        /// <summary>
        /// Callback for the budget number lookup. It copies the Code column of the first selected
        /// row into the control whose ID was saved earlier under the state key "BudgetControlID".
        /// If no GridState arrives or nothing was selected, the method returns Success and changes
        /// nothing.
        /// </summary>
        public Result OnBudgetNumberPopupAppletClosed(params object[] keys) 
        {
            Result res = Result.Success;
            if (keys.Length > 0 && keys[0] is GridState)
            {
                GridState gstate = keys[0] as GridState;
                if (gstate.SelectedRows.Count > 0)
                {
                    res = SetControlValue(((string)(this.GetStateValue("BudgetControlID"))), gstate.SelectedRows[0].Cells.GetByInternalColumnID("Code").Value);
                }
            }
            return res;
        }

        /// <summary>
        /// Opens the asset lookup for vehicles from an inline grid field. If the calling control
        /// (VContext.SourceID) holds text, that text becomes an Asset.ID filter. A null or empty
        /// value adds no filter, so the lookup opens unfiltered. The plant and fleet versions
        /// differ only in the numeric argument, the label and the callback.
        /// </summary>
        public Result EventAssetInlinePopupVeh()
        {

            DBOperativeCollection dop = new DBOperativeCollection();
            string AssetId = (string)GetControlValue(VContext.SourceID);
            if (AssetId != null && AssetId.Length > 0)
                dop.Add(new IDOperativeByCommonID("AssetManagement", "Asset.ID", ComparisonOperator.CT, AssetId));
            // The argument array is passed by position: the filter collection, a number that
            // differs for each asset kind, the single-field lookup control path and the label.
            // OnAssocInlinePopupCloseVeh runs when the child closes.
            return CallChildApplet("Welririx.AssetManagement.AssetControlLookupApplet", new EventDelegate(OnAssocInlinePopupCloseVeh), new object[] { dop, 37, PagePath + "/AssetControl/AssetControlLookup_SingleField.ascx", "Vehicle" });
        }

        /// <summary>
        /// Tries the vehicle-type usage grid first and falls back to the vehicle usage grid,
        /// because only one of them may exist on the page. It returns NoDataFound when no GridState
        /// arrives or neither grid name resolves.
        /// </summary>
        public Result OnAssocInlinePopupCloseVeh(params object[] info)
        {
            Result res = Result.NoDataFound;
            if (info != null && info.Length > 0 && info[0] is GridState)
            {
                GridState state = info[0] as GridState;
                string strUnitIDFieldName = null;
                strUnitIDFieldName = GetDecoratedName("gridVehicleTypeUsage");
                if (strUnitIDFieldName != null)
                {
                    // VContext.SourceID, the inline field that opened the lookup, is passed as
                    // unitIDFieldName, and the decorated grid name is passed as compkeyGridName.
                    res = SetVehicleFieldsAfterAssetInlinePopup(state, VContext.SourceID, strUnitIDFieldName);
                }
                else
                {
                    strUnitIDFieldName = GetDecoratedName("gridVehicleUsage");
                    if (strUnitIDFieldName != null)
                    {
                        res = SetVehicleFieldsAfterAssetInlinePopup(state, VContext.SourceID, strUnitIDFieldName);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Does nothing and returns NoDataFound when the lookup closed without a selection
        /// (SelectedKey is null). Otherwise it works on the grid's editor record and never on a
        /// saved row. It writes the chosen Asset.ID into gcVehicle and the numeric key into
        /// gcCompKey. It then fills the sibling type and rate controls, whose IDs are built from
        /// the source field ID.
        /// </summary>
        private Result SetVehicleFieldsAfterAssetInlinePopup(GridState state, string unitIDFieldName, string compkeyGridName)
        {
            Result res = Result.NoDataFound;
            if (state.SelectedKey != null)
            {
                GridState vehicleGrid = (GridState)GetControlValue(compkeyGridName);
                if (vehicleGrid != null)
                {
                    GridColumn vehicleGridColumn = vehicleGrid.Columns["gcVehicle"];
                    if (vehicleGridColumn != null)
                    {
                        // The value comes from the first selected row, so a non-null SelectedKey
                        // is taken to mean that at least one row is selected.
                        vehicleGrid.SetCellValue("_EDITOR_RECORD_", vehicleGrid.Columns["gcVehicle"], Converter.CastToString(state.SelectedRows[0].Cells["Asset.ID"].Value));
                    }
                }
                if (compkeyGridName != null && vehicleGrid != null)
                {
                    GridColumn vehicleGridCompKey = vehicleGrid.Columns["gcCompKey"];
                    if (vehicleGridCompKey != null)
                    {
                        IAssetInspectionVehicleCost inspVehCost = (IAssetInspectionVehicleCost)CompList.GetByID("VehicleInspectionCost");
                        // Setting AssetKey on the shared VehicleInspectionCost component is what
                        // makes Vehicle.UnitType and Vehicle.Detail read below refer to the asset
                        // just chosen.
                        inspVehCost.Vehicle.AssetKey = Converter.CastToInt(state.SelectedKey);
                        vehicleGrid.SetCellValue("_EDITOR_RECORD_", vehicleGrid.Columns["gcCompKey"], Converter.CastToInt(state.SelectedKey));

                        // Sibling control IDs come from text substitution on the source field ID.
                        // For example, a source of "grid_gcVehicle" gives "grid_gcVehicleType"
                        // here and "grid_gcRate" for the rate.
                        res = SetControlValue(unitIDFieldName.Replace("gcVehicle", "gcVehicleType"), Converter.CastToString(inspVehCost.Vehicle.UnitType));

                        IVehicleType vType = (IVehicleType)NewComponent("Welririx.AssetManagement.Fleet.VehicleType");
                        vType.Code = inspVehCost.Vehicle.UnitType;
                        // The += folds the load result into the result of the type control write,
                        // so a failed write also sends the rate lookup to the fallback branch.
                        res += vType.LoadByID();
                        if (res.IsSuccess && !res.IsNoDataFound)
                        {
                            // When the vehicle type loads and has data, the rate comes from the
                            // type record.
                            res = SetControlValue(unitIDFieldName.Replace("gcVehicle", "gcRate"), Converter.CastToDouble(vType.Rate));
                        }
                        else
                        {
                            // Otherwise the rate falls back to the unit type reached through the
                            // vehicle's detail object.
                            res = SetControlValue(unitIDFieldName.Replace("gcVehicle", "gcRate"), Converter.CastToDouble(((IVehicle)(inspVehCost.Vehicle.Detail)).UnitType.Rate));
                        }
                    }
                }
                // This flag tells RuleUpdateVehicleGrid that the rate in the editor row was just
                // filled here and must be kept as it is. It is set only when a selection was made.
                m_bSetVehicleFieldsAfterAssetInlinePopup = true;
            }
            return res;
        }

        /// <summary>
        /// Plant equipment version of the inline asset lookup. It applies the same optional
        /// Asset.ID filter from the calling control and routes the close to
        /// OnAssocInlinePopupClosePlantEQ.
        /// </summary>
        public Result EventAssetInlinePopupPlantEQ()
        {

            DBOperativeCollection dop = new DBOperativeCollection();
            string AssetId = (string)GetControlValue(VContext.SourceID);
            if (AssetId != null && AssetId.Length > 0)
                dop.Add(new IDOperativeByCommonID("AssetManagement", "Asset.ID", ComparisonOperator.CT, AssetId));
            return CallChildApplet("Welririx.AssetManagement.AssetControlLookupApplet", new EventDelegate(OnAssocInlinePopupClosePlantEQ), new object[] { dop, 3, PagePath + "/AssetControl/AssetControlLookup_SingleField.ascx", "Plant Equipment" });
        }

        /// <summary>
        /// Same grid resolution as the vehicle callback, trying the plant type usage grid before
        /// the plant usage grid. Unlike the vehicle callback, it returns Success when nothing is
        /// done.
        /// </summary>
        public Result OnAssocInlinePopupClosePlantEQ(params object[] info)
        {
            Result res = Result.Success;
            if (info != null && info.Length > 0 && info[0] is GridState)
            {
                GridState state = info[0] as GridState;
                string strUnitIDFieldName = null;
                strUnitIDFieldName = GetDecoratedName("gridPlantEqTypeUsage");
                if (strUnitIDFieldName != null)
                {
                    res = SetPlantFieldsAfterAssetInlinePopup(state, VContext.SourceID, strUnitIDFieldName);
                }
                else
                {
                    strUnitIDFieldName = GetDecoratedName("gridPlantEqUsage");
                    if (strUnitIDFieldName != null)
                    {
                        res = SetPlantFieldsAfterAssetInlinePopup(state, VContext.SourceID, strUnitIDFieldName);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Unlike the vehicle version, it first writes the chosen Asset.ID into the source field
        /// itself. It then writes gcCompKey on the editor record and derives the gcEquipmentType
        /// and gcRate control IDs by replacing "gcEquipment" in that field ID. The rate always
        /// comes from the equipment detail's unit type; no separate type lookup is made.
        /// </summary>
        private Result SetPlantFieldsAfterAssetInlinePopup(GridState state, string unitIDFieldName, string compkeyGridName)
        {
            Result res = Result.NoDataFound;
            if (state.SelectedKey != null)
            {
                res = SetControlValue(unitIDFieldName, Converter.CastToString(state.SelectedRows[0].Cells["Asset.ID"].Value));
                if (compkeyGridName != null)
                {
                    GridState plantGrid = (GridState)GetControlValue(compkeyGridName);
                    if (plantGrid != null)
                    {
                        GridColumn plantGridColumn = plantGrid.Columns["gcCompKey"];
                        if (plantGridColumn != null)
                        {
                            IAssetInspectionPlantEquipmentCost inspPlantCost = (IAssetInspectionPlantEquipmentCost)CompList.GetByID("PlantEquipmentInspectionCost");
                            inspPlantCost.EquipmentUnit.AssetKey = Converter.CastToInt(state.SelectedKey);
                            plantGrid.SetCellValue("_EDITOR_RECORD_", plantGrid.Columns["gcCompKey"], Converter.CastToInt(state.SelectedKey));

                            // The results of these two control writes are not kept, so the focus
                            // decision below rests only on the Asset.ID write.
                            SetControlValue(unitIDFieldName.Replace("gcEquipment", "gcEquipmentType"), Converter.CastToString(inspPlantCost.EquipmentUnit.UnitType));
                            SetControlValue(unitIDFieldName.Replace("gcEquipment", "gcRate"), Converter.CastToDouble(((IPlantEquipment)(inspPlantCost.EquipmentUnit.Detail)).UnitType.Rate));
                        }
                    }
                }
                // Focus goes back to the source field only when that first write succeeded and
                // found data.
                if (res.IsSuccess && !res.IsNoDataFound)
                {
                    res = Page.AddCommand(new CmdSetFocus(unitIDFieldName));
                }
            }
            return res;
        }

        /// <summary>
        /// Fleet equipment version of the inline asset lookup, with its own numeric argument and
        /// label, closing into OnAssocInlinePopupCloseFleetEQ.
        /// </summary>
        public Result EventAssetInlinePopupFleetEQ()
        {

            DBOperativeCollection dop = new DBOperativeCollection();
            string AssetId = (string)GetControlValue(VContext.SourceID);
            if (AssetId != null && AssetId.Length > 0)
                dop.Add(new IDOperativeByCommonID("AssetManagement", "Asset.ID", ComparisonOperator.CT, AssetId));
            return CallChildApplet("Welririx.AssetManagement.AssetControlLookupApplet", new EventDelegate(OnAssocInlinePopupCloseFleetEQ), new object[] { dop, 110, PagePath + "/AssetControl/AssetControlLookup_SingleField.ascx", "Fleet Equipment" });
        }

        /// <summary>
        /// Resolves the fleet type usage grid before the fleet usage grid and returns Success if
        /// neither is present or no GridState arrives.
        /// </summary>
        public Result OnAssocInlinePopupCloseFleetEQ(params object[] info)
        {
            Result res = Result.Success;
            if (info != null && info.Length > 0 && info[0] is GridState)
            {
                GridState state = info[0] as GridState;
                string strUnitIDFieldName = null;
                strUnitIDFieldName = GetDecoratedName("gridFleetEqTypeUsage");
                if (strUnitIDFieldName != null)
                {
                    res = SetFleetFieldsAfterAssetInlinePopup(state, VContext.SourceID, strUnitIDFieldName);
                }
                else
                {
                    strUnitIDFieldName = GetDecoratedName("gridFleetEqUsage");
                    if (strUnitIDFieldName != null)
                    {
                        res = SetFleetFieldsAfterAssetInlinePopup(state, VContext.SourceID, strUnitIDFieldName);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Mirrors SetPlantFieldsAfterAssetInlinePopup step for step, but uses the
        /// FleetEquipmentInspectionCost component and casts the detail to IFleetEquipment for the
        /// rate. The local names still say plant even though the grid holds fleet rows.
        /// </summary>
        private Result SetFleetFieldsAfterAssetInlinePopup(GridState state, string unitIDFieldName, string compkeyGridName)
        {
            Result res = Result.NoDataFound;
            if (state.SelectedKey != null)
            {
                res = SetControlValue(unitIDFieldName, Converter.CastToString(state.SelectedRows[0].Cells["Asset.ID"].Value));
                if (compkeyGridName != null)
                {
                    GridState plantGrid = (GridState)GetControlValue(compkeyGridName);
                    if (plantGrid != null)
                    {
                        GridColumn plantGridColumn = plantGrid.Columns["gcCompKey"];
                        if (plantGridColumn != null)
                        {
                            IAssetInspectionFleetEquipmentCost inspFleetCost = (IAssetInspectionFleetEquipmentCost)CompList.GetByID("FleetEquipmentInspectionCost");
                            inspFleetCost.EquipmentUnit.AssetKey = Converter.CastToInt(state.SelectedKey);
                            plantGrid.SetCellValue("_EDITOR_RECORD_", plantGrid.Columns["gcCompKey"], Converter.CastToInt(state.SelectedKey));

                            SetControlValue(unitIDFieldName.Replace("gcEquipment", "gcEquipmentType"), Converter.CastToString(inspFleetCost.EquipmentUnit.UnitType));
                            SetControlValue(unitIDFieldName.Replace("gcEquipment", "gcRate"), Converter.CastToDouble(((IFleetEquipment)(inspFleetCost.EquipmentUnit.Detail)).UnitType.Rate));

                        }
                    }
                }
                if (res.IsSuccess && !res.IsNoDataFound)
                {
                    res = Page.AddCommand(new CmdSetFocus(unitIDFieldName));
                }
            }
            return res;
        }


        /// <summary>
        /// Non-inline vehicle lookup. It builds the same filter and arguments as
        /// EventAssetInlinePopupVeh, but its callback loads components instead of writing to grid
        /// cells.
        /// </summary>
        public Result EventAssetPopupVeh()
        {
            DBOperativeCollection dop = new DBOperativeCollection();
            string AssetId = (string)GetControlValue(VContext.SourceID);
            if (AssetId != null && AssetId.Length > 0)
                dop.Add(new IDOperativeByCommonID("AssetManagement", "Asset.ID", ComparisonOperator.CT, AssetId));
            return CallChildApplet("Welririx.AssetManagement.AssetControlLookupApplet", new EventDelegate(OnAssocPopupCloseVeh), new object[] { dop, 37, PagePath + "/AssetControl/AssetControlLookup_SingleField.ascx", "Vehicle" });

        }

        /// <summary>
        /// Sets the chosen vehicle on the VehicleInspectionCost component, copies the vehicle's
        /// total usage into HoursWorked on the "persist" labour cost component, and loads the
        /// vehicle type by the vehicle's unit type code. The result is that load's result, or
        /// Success if no GridState arrived or the component is missing.
        /// </summary>
        public Result OnAssocPopupCloseVeh(params object[] keys)
        {
            Result res = Result.Success;
            IAssetInspectionLaborCost inspectLC = (IAssetInspectionLaborCost)CompList.GetByID("persist");
            if (keys.Length > 0 && keys[0] is GridState)
            {
                GridState m_state = (GridState)keys[0];
                IAssetInspectionVehicleCost InspectVehCost = (IAssetInspectionVehicleCost)CompList.GetByID("VehicleInspectionCost");
                if (InspectVehCost != null)
                {
                    // The lookup may return the key boxed as an int or as a string. A string key
                    // is parsed, and int.Parse throws FormatException on non-numeric text. A key
                    // of any other type leaves AssetKey unchanged.
                    if (m_state.SelectedKey is int)
                        InspectVehCost.Vehicle.AssetKey = (int)m_state.SelectedKey;
                    else if (m_state.SelectedKey is string)
                        InspectVehCost.Vehicle.AssetKey = int.Parse(((string)m_state.SelectedKey).ToString());
                    inspectLC.HoursWorked = ((IEquipmentAsset)(InspectVehCost.Vehicle.Detail)).TotalUsage;
                    InspectVehCost.VehicleType.Code = InspectVehCost.Vehicle.UnitType;
                    res = InspectVehCost.VehicleType.LoadByKey();
                }
            }
            return res;
        }

        /// <summary>
        /// Saves the first updated row of the vehicle usage grid back to its vehicle cost
        /// component. The grid is found the same way as in the inline callbacks. If neither grid
        /// exists the method does nothing except clear the inline flag. The row is expected to hold
        /// typed cell values, such as a Double quantity and DateTime charge dates. Unboxing a null
        /// or differently typed value in those casts throws.
        /// </summary>
        public Result RuleUpdateVehicleGrid(params object[] info)
        {
            Result res = Result.Success;
            string strUnitIDFieldName = null;
            strUnitIDFieldName = GetDecoratedName("gridVehicleTypeUsage");
            GridState state = null;
            if (strUnitIDFieldName != null)
            {
                state = (GridState)GetControlValue(strUnitIDFieldName);
            }
            else
            {
                strUnitIDFieldName = GetDecoratedName("gridVehicleUsage");
                if (strUnitIDFieldName != null)
                {
                    state = (GridState)GetControlValue(strUnitIDFieldName);
                }
            }

            if (state != null)
            {

                IAssetInspectionVehicleCostCollection vehCollection = (IAssetInspectionVehicleCostCollection)CompList.GetByID("VehicleInspectionCostCollection");
                IAssetInspectionVehicleCost vehComponent = (IAssetInspectionVehicleCost)NewComponent("Welririx.AssetManagement.AssetInspectionVehicleCost");
                IComponent foundComponent;

                int vehKey = 1;
                int iPosition = 0;
                // Reading UpdatedRows[0] requires that at least one row was updated. Any later
                // updated rows are ignored.
                vehKey = (int)state.UpdatedRows[0].Cells["gcCostVehicleKey"].Value;
                // If the key is not in the loaded collection, foundComponent stays null. In that
                // case the fresh component created above is the one that is filled and updated.
                res = vehCollection.FindByKey(vehKey, out foundComponent, out iPosition);
                if (foundComponent != null)
                {
                    vehComponent = (IAssetInspectionVehicleCost)foundComponent;
                }
                if (res.IsSuccess && vehComponent != null && res.IsSuccess)
                {
                    vehComponent.QuantityUsed = (Double)state.UpdatedRows[0].Cells["gcQuantityUsed"].Value;
                    vehComponent.VehicleType.Code = (string)state.UpdatedRows[0].Cells["gcVehicleType"].Value;
                    vehComponent.ChargeDateTime = (DateTime)state.UpdatedRows[0].Cells["gcChargeFrom"].Value;
                    vehComponent.ChargeDateTimeEnd = (DateTime)state.UpdatedRows[0].Cells["gcChargeTo"].Value;

                    vehComponent.Comments = (string)state.UpdatedRows[0].Cells["gcComments"].Value;

                    // Both budget numbers are replaced with new components looked up by the codes
                    // typed in the row, not by key.
                    vehComponent.SourceBudgetKey = (IBudgetNumber)NewComponent("Welririx.Resources.BudgetNumber");
                    vehComponent.SourceBudgetKey.Code = state.UpdatedRows[0].Cells["gcSourceBudgetNum"].Value.ToString();
                    vehComponent.SourceBudgetKey.Load();

                    vehComponent.DestinationBudgetKey = (IBudgetNumber)NewComponent("Welririx.Resources.BudgetNumber");
                    vehComponent.DestinationBudgetKey.Code = state.UpdatedRows[0].Cells["gcDestBudgetNum"].Value.ToString();
                    vehComponent.DestinationBudgetKey.Load();

                    // A blank or single-space vehicle cell sets AssetKey to 1 and skips the ID
                    // lookup. Any other text is loaded as an asset ID, and that load result
                    // becomes res.
                    if (((string)state.UpdatedRows[0].Cells["gcVehicle"].Value).Equals("") || ((string)state.UpdatedRows[0].Cells["gcVehicle"].Value).Equals(" "))
                        vehComponent.Vehicle.AssetKey = 1;
                    else
                    {
                        vehComponent.Vehicle.ID = (string)state.UpdatedRows[0].Cells["gcVehicle"].Value;
                        res = vehComponent.Vehicle.LoadAssetByIDandType();
                    }

                    // The stored cost record is loaded by the same key so that its saved vehicle
                    // can be compared with the one now in the row.
                    IVehicleCost cost = (IVehicleCost)NewComponent("Welririx.WorkManagement.VehicleCost");
                    cost.CostKey = vehKey;
                    cost.LoadByKey();

                    // The rate is taken again only when the vehicle changed and the inline popup
                    // did not just fill the row. In that case the type comes from the new vehicle
                    // and the rate from that type. Both loads are added into res with +=, so any
                    // earlier failure skips the later steps.
                    if (!m_bSetVehicleFieldsAfterAssetInlinePopup && cost.Vehicle.ID != vehComponent.Vehicle.ID)
                    {
                        if (res.IsSuccess && !res.IsNoDataFound)
                        {
                            IVehicle vcl = (IVehicle)NewComponent("Welririx.AssetManagement.Fleet.Vehicle");
                            vcl.ID = vehComponent.Vehicle.ID;
                            res += vcl.LoadByID();
                            if (res.IsSuccess && !res.IsNoDataFound)
                            {
                                vehComponent.VehicleType.Code = vcl.UnitType.Code;
                            }
                        }
                        if (res.IsSuccess)
                        {
                            IVehicleType vty = (IVehicleType)NewComponent("Welririx.AssetManagement.Fleet.VehicleType");
                            vty.Code = vehComponent.VehicleType.Code;
                            res += vty.LoadByID();
                            if (res.IsSuccess && !res.IsNoDataFound)
                            {
                                vehComponent.Rate = vty.Rate;
                            }
                        }
                    }
                    else 
                    {
                        // Otherwise the rate typed or filled in the row's gcRate cell is kept. It
                        // is read by column ID and unboxed as Decimal.
                        foreach (GridState.GridCell cell in state.UpdatedRows[0].Cells)
                	    {
                            if (cell.Column.ID.Equals("gcRate"))
		                    {
                                vehComponent.Rate = (Decimal)cell.Value;
                            }
	                    }

                    }
                }
                // The update and the reload run in the "UpdateCosts" transaction. The grid is
                // refreshed after the reload, and the transaction is committed only if every step
                // succeeded. On any failure it is rolled back.
                if (res.IsSuccess)
                {
                    res = vehComponent.BeginTransaction("UpdateCosts");
                }
                if (res.IsSuccess)
                {
                    res = vehComponent.Update();
                    res += vehComponent.Load();
                    state.Refresh(true);
                }
                if (res.IsSuccess)
                {
                    res = vehComponent.CommitTransaction("UpdateCosts");
                }
                else
                {
                    vehComponent.RollBackTransaction("UpdateCosts");
                }
            }
            // The flag is cleared on every path, so a later edit that did not come from the inline
            // popup takes the rate from the vehicle type again.
            m_bSetVehicleFieldsAfterAssetInlinePopup = false;
            return res;
        }


        /// <summary>
        /// Non-inline plant equipment lookup with the same optional Asset.ID filter. On close it
        /// hands the selection to OnAssocPopupClosePlantEQ.
        /// </summary>
        public Result EventAssetPopupPlantEQ()
        {
            DBOperativeCollection dop = new DBOperativeCollection();
            string AssetId = (string)GetControlValue(VContext.SourceID);
            if (AssetId != null && AssetId.Length > 0)
                dop.Add(new IDOperativeByCommonID("AssetManagement", "Asset.ID", ComparisonOperator.CT, AssetId));
            return CallChildApplet("Welririx.AssetManagement.AssetControlLookupApplet", new EventDelegate(OnAssocPopupClosePlantEQ), new object[] { dop, 3, PagePath + "/AssetControl/AssetControlLookup_SingleField.ascx", "Plant Equipment" });


        }

        /// <summary>
        /// Plant equivalent of OnAssocPopupCloseVeh. It sets the equipment unit's asset key from an
        /// int or numeric string key and copies the unit's total usage into HoursWorked on the
        /// "persist" labour cost. It then loads the equipment type by the unit type code and
        /// returns that load's result.
        /// </summary>
        public Result OnAssocPopupClosePlantEQ(params object[] keys)
        {
            Result res = Result.Success;
            IAssetInspectionLaborCost inspectLC = (IAssetInspectionLaborCost)CompList.GetByID("persist");
            if (keys.Length > 0 && keys[0] is GridState)
            {
                GridState m_state = (GridState)keys[0];
                IAssetInspectionPlantEquipmentCost inspectPlantEqCost = (IAssetInspectionPlantEquipmentCost)CompList.GetByID("PlantEquipmentInspectionCost");
                if (inspectPlantEqCost != null)
                {
                    if (m_state.SelectedKey is int)
                        inspectPlantEqCost.EquipmentUnit.AssetKey = (int)m_state.SelectedKey;
                    else if (m_state.SelectedKey is string)
                        inspectPlantEqCost.EquipmentUnit.AssetKey = int.Parse(((string)m_state.SelectedKey).ToString());
                    inspectLC.HoursWorked = ((IEquipmentAsset)(inspectPlantEqCost.EquipmentUnit.Detail)).TotalUsage;
                    inspectPlantEqCost.EquipmentType.Code = inspectPlantEqCost.EquipmentUnit.UnitType;
                    res = inspectPlantEqCost.EquipmentType.LoadByKey();
                }
            }
            return res;
        }

    }
}
