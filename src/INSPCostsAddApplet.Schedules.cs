/*
 * Turns the resource schedules booked against an asset inspection into cost records, and keeps two
 * grids in step with that data. RuleSelectSchedules loads the inspection for
 * m_iCommonInspectionKey and saves its keys into applet state. It then fills gridSchedules with
 * costing rows from the employee, plant equipment, fleet equipment and vehicle schedule
 * collections that match the inspection's asset type, source code and number.
 * RuleAddSelectedSchedules reads the selected rows and sends each one, by the first letter of its
 * ordinal, to an add-usage call. It marks that schedule costed through UpdateScheduleCosted, then
 * reloads both grids. LoadCurrentUsagesGrid rebuilds gridResourceUsage from the four inspection
 * cost collections.
 */
using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.Resources;
using Welririx.ResourcesManager.Scheduling;

namespace Welririx.AssetManagement
{
public partial class INSPCostsAddApplet  : Welririx.UI.Web.VisualApplet
{
     /// <summary>
     /// Acts only when gridSchedules holds a GridState; for any other value it returns Success and
     /// changes nothing. Each selected row is read through the same column names that
     /// RuleSelectSchedules gives its table, so renaming a column in one method needs the same
     /// change in the other.
     /// </summary>
     public Result RuleAddSelectedSchedules()
     {
     	Result oResult = Result.Success; 
     	object oGrid = GetControlValue(GetDecoratedName("gridSchedules"));
        if (oGrid is GridState)
        {
            GridState state = (GridState) oGrid;
            // The ebUsage value is read and converted once, before the loop, and the same value is
            // passed as the cost argument for every selected row.
            Double dCost = Converter.CastToDouble(GetControlValueContaining("ebUsage"));
            string sOrdinal = "";
            string sUnitType = "";
            string sID = "";
            string sJobClass = "";
            double dTotalUsage = 0.0; 
            // These starting values are only defaults; every one of them is overwritten by the
            // first row before it is used.
            DateTime dStart = DateTime.Now; 
            DateTime dEnd = DateTime.Now;
            int iScheduleKey = 0;
        
            foreach (GridState.GridRow row in state.SelectedRows )
            {
                //fill variables
                sOrdinal = (String) row.Cells["gcOrdinal"].Value;
                sUnitType = (String) row.Cells["gcUnitType"].Value;
                sID = (String) row.Cells["gcID"].Value;
                sJobClass = (String) row.Cells["gcJobClass"].Value;
                dTotalUsage = Converter.CastToDouble(row.Cells["gcTotalUsage"].Value);
                // Direct casts: the from and to cells must hold DateTime values, otherwise the
                // cast throws instead of producing a failed Result.
                dStart = (DateTime) row.Cells["gcFromTime"].Value;
                dEnd = (DateTime) row.Cells["gcToTime"].Value;
                iScheduleKey = Converter.CastToInt(row.Cells["gcScheduleKey"].Value);
                // The first letter of the ordinal picks the resource kind, so "V…" goes to vehicle
                // usage and "E…" to labor usage. An empty ordinal makes Substring throw. A letter
                // outside E, V, F and P matches no case, so oResult keeps its value from the
                // previous row.
                switch (sOrdinal.Substring(0, 1))
                {
                     case "E" :
                          // Labor usage takes the job class instead of the unit type and total
                          // usage. The start and end pair is passed twice, filling two separate
                          // date pairs in the call.
                          oResult = AddNewLaborUsage(sID, sJobClass, dCost, "", dStart, dEnd, dStart, dEnd);
                          if (oResult.IsSuccess)
                              oResult = oResult + UpdateScheduleCosted(iScheduleKey, "Employee");
                          break;
                     case "V":
                          oResult = AddNewVehicleUsage(sID, sUnitType, "", dCost, dTotalUsage, "", dStart, dEnd, dStart, dEnd);
                          if (oResult.IsSuccess)
                              oResult = oResult + UpdateScheduleCosted(iScheduleKey, "Vehicle");
                          break;
                     case "F":
                          oResult = AddNewFleetEquipmentUsage(sID, sUnitType, "", dCost, dTotalUsage, "", dStart, dEnd, dStart, dEnd);
                          if (oResult.IsSuccess)
                              oResult = oResult + UpdateScheduleCosted(iScheduleKey, "FleetEquipment");
                          break;
                     case "P":
                          oResult = AddNewPlantEquipmentUsage(sID, sUnitType, "", dCost, dTotalUsage, "", dStart, dEnd, dStart, dEnd);
                          if (oResult.IsSuccess)
                              oResult = oResult + UpdateScheduleCosted(iScheduleKey, "PlantEquipment");
                          break;
                }
                // The first failing row ends the loop. Rows handled before it stay added and
                // marked costed, because each UpdateScheduleCosted call commits its own
                // transaction.
                if (!oResult.IsSuccess)
                    break;
            }
            // Both grids are refreshed only on full success, so after a failure they still show
            // their earlier content.
            if (oResult.IsSuccess)
            {
                RuleSelectSchedules();
                LoadCurrentUsagesGrid();
            }
        }
        return oResult;
     }
     
     /// <summary>
     /// Builds a single-table DataSet whose columns are the ones RuleAddSelectedSchedules reads
     /// back. Each schedule collection then appends its costing rows into that table through
     /// GetCostingData(ref). The table is shown in gridSchedules at the end, even when none of the
     /// loads found data.
     /// </summary>
     public Result RuleSelectSchedules()
     {
     	Result oResult = Result.Success;
     	DataSet dTempDataSet = new DataSet();
        dTempDataSet.Tables.Add();
        dTempDataSet.Tables[0].Columns.Add("gcOrdinal", Type.GetType("System.String"));
        dTempDataSet.Tables[0].Columns.Add("gcTaskKey", Type.GetType("System.String"));
        dTempDataSet.Tables[0].Columns.Add("gcUsageType", Type.GetType("System.String"));
        dTempDataSet.Tables[0].Columns.Add("gcID", Type.GetType("System.String"));
        dTempDataSet.Tables[0].Columns.Add("gcDescription", Type.GetType("System.String"));
        dTempDataSet.Tables[0].Columns.Add("gcUnitType", Type.GetType("System.String"));
        dTempDataSet.Tables[0].Columns.Add("gcJobClass", Type.GetType("System.String"));
        dTempDataSet.Tables[0].Columns.Add("gcTotalUsage", Type.GetType("System.Double"));
        dTempDataSet.Tables[0].Columns.Add("gcFromTime", Type.GetType("System.DateTime"));
        dTempDataSet.Tables[0].Columns.Add("gcToTime", Type.GetType("System.DateTime"));
        dTempDataSet.Tables[0].Columns.Add("gcIsCosted", Type.GetType("System.Boolean"));
        dTempDataSet.Tables[0].Columns.Add("gcScheduleKey", Type.GetType("System.Int32"));
     
        // The Load result is added into oResult but is not checked before the inspection's
        // properties are used below.
        IAssetInspection oInsp = (IAssetInspection) NewComponent("Welririx.AssetManagement.AssetInspection");
        oInsp.CommonInspectionKey = m_iCommonInspectionKey;
        oResult = oResult + oInsp.Load();
     
        if (oInsp != null)
        {
             // Maps the inspection source to one letter, and "N" is kept for any other source.
             // Component maps to "P", not "C", because "C" is taken by Condition. The letter is
             // saved in state and also used as the Source filter on every schedule query.
             String sSourceCode = "N";
             switch (oInsp.Source.ToString())
             {
                  case "Condition":
                       sSourceCode = "C";
                       break;
                  case "Feature":
                       sSourceCode = "F";
                       break;
                  case "Service":
                       sSourceCode = "S";
                       break;
                  case "Component":
                       sSourceCode = "P";
                       break;
             }
             
             // Saves the inspection number, asset type, inspection type key and source letter into
             // applet state under the SV_ keys.
             this.SaveStateValue(SV_INSPKEY, oInsp.InspectionNumber);
             this.SaveStateValue(SV_COMPTYPE, oInsp.AssetType.AssetType);
             int iInspectionTypeKey = 0;
             // The inspection type table is picked from the asset type and source. The component
             // is loaded by its InspectionType, and its InspectionTypeKey is read back as an int.
             string sMoniker = BaseClassUtil.GetAssetInspectionTypeTableMoniker(oInsp.AssetType.AssetType, oInsp.Source.ToString());
             IComponent oInspectionType = base.NewComponent(sMoniker);
			 oInspectionType.SetProperty("InspectionType", oInsp.InspectionType);
             oInspectionType.Load();
             iInspectionTypeKey = Converter.CastToInt(oInspectionType.GetProperty("InspectionTypeKey"));
             this.SaveStateValue(SV_INSPTYPEKEY, iInspectionTypeKey);
             this.SaveStateValue(SV_SOURCE, sSourceCode);
             
             // Each schedule query uses the same three equality conditions on AssetType.AssetType,
             // Source and Inspection. Only the component name in front of each field changes
             // between queries.
             DBOperativeCollection oOps = new DBOperativeCollection();
             string sMonikerID = "ResourcesManager.Scheduling";
             string sMonikerComp = "EmployeeSchedule";
             oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".AssetType.AssetType", ComparisonOperator.Equal, oInsp.AssetType.AssetType));
             oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".Source", ComparisonOperator.Equal, sSourceCode));
             oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".Inspection", ComparisonOperator.Equal, oInsp.InspectionNumber));
        
             IEmployeeScheduleCollection oEmpScheds = (IEmployeeScheduleCollection) NewComponent("Welririx.ResourcesManager.Scheduling.EmployeeScheduleCollection");
             if (oEmpScheds != null)
             {

                  // oResult is assigned here rather than combined, so each later collection
                  // replaces it. The Result returned reflects the vehicle query and the grid
                  // update, not the earlier loads.
                  oResult = oEmpScheds.Load(oOps);
                  // GetCostingData runs only when the load succeeded and found rows, so an empty
                  // schedule type adds nothing to the table.
                  if (oResult.IsSuccess && !oResult.IsNoDataFound)
                  {
                       oResult = oEmpScheds.GetCostingData(ref dTempDataSet);
                  }
             }

             sMonikerComp = "PlantEquipmentSchedule";
             // The collection is reused, so it must be cleared before the next component's
             // conditions are added. Otherwise the employee conditions would stay in the query.
             oOps.Clear();
             oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".AssetType.AssetType", ComparisonOperator.Equal, oInsp.AssetType.AssetType));
             oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".Source", ComparisonOperator.Equal, sSourceCode));
             oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".Inspection", ComparisonOperator.Equal, oInsp.InspectionNumber));

             IPlantEquipmentScheduleCollection oPlantEquipScheds = (IPlantEquipmentScheduleCollection) NewComponent("Welririx.ResourcesManager.Scheduling.PlantEquipmentScheduleCollection");
             if (oPlantEquipScheds != null)
             {
                  oResult = oPlantEquipScheds.Load(oOps);
                  if (oResult.IsSuccess && !oResult.IsNoDataFound)
                  {
                       oResult = oPlantEquipScheds.GetCostingData(ref dTempDataSet);
                  }
             }

             sMonikerComp = "FleetEquipmentSchedule";
             oOps.Clear();
             oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".AssetType.AssetType", ComparisonOperator.Equal, oInsp.AssetType.AssetType));
             oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".Source", ComparisonOperator.Equal, sSourceCode));
             oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".Inspection", ComparisonOperator.Equal, oInsp.InspectionNumber));

             IFleetEquipmentScheduleCollection oFleetEquipScheds = (IFleetEquipmentScheduleCollection) NewComponent("Welririx.ResourcesManager.Scheduling.FleetEquipmentScheduleCollection");
             if (oFleetEquipScheds != null)
             {
                  oResult = oFleetEquipScheds.Load(oOps);
                  if (oResult.IsSuccess && !oResult.IsNoDataFound)
                  {
                       oResult = oFleetEquipScheds.GetCostingData(ref dTempDataSet);
                  }
             }

             sMonikerComp = "VehicleSchedule";
             oOps.Clear();
             oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".AssetType.AssetType", ComparisonOperator.Equal, oInsp.AssetType.AssetType));
             oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".Source", ComparisonOperator.Equal, sSourceCode));
             oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".Inspection", ComparisonOperator.Equal, oInsp.InspectionNumber));

             IVehicleScheduleCollection oVehicleScheds = (IVehicleScheduleCollection) NewComponent("Welririx.ResourcesManager.Scheduling.VehicleScheduleCollection");
             if (oVehicleScheds != null)
             {
                  oResult = oVehicleScheds.Load(oOps);
                  if (oResult.IsSuccess && !oResult.IsNoDataFound)
                  {
                       oResult = oVehicleScheds.GetCostingData(ref dTempDataSet);
                  }
             }
        }
     
        // The direct cast throws if the control value is something other than a GridState or null.
        GridState oGridState = (GridState) GetControlValue(GetDecoratedName("gridSchedules"));
        if (oGridState != null)
        {
             // The table was added when the DataSet was built above, so for a DataSet made here
             // this first branch is the one taken.
             if (dTempDataSet != null && dTempDataSet.Tables.Count > 0)
             {
                  oGridState.AddData(dTempDataSet.Tables[0], false);
             }
             else
             {
                  oGridState.ClearData();
             }
        }
        else
        {
             //try grid
             Grid oGrid = (Grid) FindControl("gridSchedules");
             // Used only when the control's value was not a GridState; the grid control is looked
             // up by name and filled directly.
             if (oGrid != null)
             {
                  if (dTempDataSet != null && dTempDataSet.Tables.Count > 0)
                  {
                       oGrid.AddData(dTempDataSet.Tables[0], false);
                  }
                  else
                  {
                       oGridState.ClearData();
                  }
             }
        }
        return oResult;
     }
     
     /// <summary>
     /// Only editor keys that start with "E" are handled; any other first letter returns Success
     /// with no popup. The rest of the key after the first character is taken as the employee ID,
     /// so "E0042" gives "0042". The current SourceID is stored in the session under
     /// SessionPopupSource before the child applet is called. ReturnFromJobClass is passed in as
     /// the return delegate.
     /// </summary>
     public Result PopupJobClassFromSched()
     {
     	Result oResult = Result.Success;
     	object oGrid = GetControlValue(GetDecoratedName("gridSchedules"));
        if (oGrid is GridState)
        {
            GridState gValue = (GridState) oGrid;
            string sEditKey = (string) gValue.EditorKey;
            string sSource = sEditKey.Substring(0, 1);
            switch (sSource)
            {
                 case "E" :
            		 this.VContext.Session[SessionPopupSource] = this.VContext.SourceID;
                     string sEmployeeID = sEditKey.Substring(1);
	            	 CallChildApplet("Welririx.Resources.JobClassForEmployeePopupApplet", new EventDelegate(ReturnFromJobClass), new object[] { sEmployeeID });
	            	 break;
	        }
        }
	    
        return oResult;
     }

        
     /// <summary>
     /// Rebuilds the usage grid from the existing fleet equipment, plant equipment, vehicle and
     /// labor cost records of the inspection. Each row's ordinal is a letter plus its CostKey, for
     /// example "P17" for plant cost key 17. Labor uses "L" here, while schedule rows use "E" for
     /// employees.
     /// </summary>
     public Result LoadCurrentUsagesGrid()
     {
        Result oResult = Result.Success;
        
        //create datatable
        DataTable oTable = new DataTable();
        oTable.Columns.Add("gcSummaryCostKey", typeof (System.Int32));
        oTable.Columns.Add("gcSummaryUsageType", typeof (System.String));
        oTable.Columns.Add("gcSummaryItemType", typeof (System.String));
        oTable.Columns.Add("gcSummaryItem", typeof (System.String));
        oTable.Columns.Add("gcSummaryDescription", typeof (System.String));
        oTable.Columns.Add("gcSummaryUsage", typeof (System.String));
        oTable.Columns.Add("gcSummaryUnits", typeof (System.String));
        oTable.Columns.Add("gcSummaryChargeFrom", typeof (System.DateTime));
        oTable.Columns.Add("gcSummaryChargeEnd", typeof (System.DateTime));
        oTable.Columns.Add("gcSummaryComments", typeof (System.String));
        oTable.Columns.Add("gcSummaryOrdinal", typeof (System.String));
        
        IAssetInspection oInsp = (IAssetInspection) NewComponent("Welririx.AssetManagement.AssetInspection");
        oInsp.CommonInspectionKey = m_iCommonInspectionKey;
        // Results are only summed with +. Nothing checks IsSuccess between the loads, so every
        // collection is still queried after an earlier failure.
        oResult = oResult + oInsp.Load();

        int iCompKey = oInsp.AssetType.AssetType;
        int iInspKey = oInsp.InspectionNumber;
        String sSourceCode = "N";
        // This is the same source-to-letter mapping as in RuleSelectSchedules, with "N" as the
        // default. The two must stay in step or the cost filters will not match what was
        // scheduled.
        switch (oInsp.Source.ToString())
        {
             case "Service":
                  sSourceCode = "S";
                  break;
             case "Component":
                  sSourceCode = "P";
                  break;
             case "Condition":
                  sSourceCode = "C";
                  break;
             case "Feature":
                  sSourceCode = "F";
                  break;
       
        }
        
        DBOperativeCollection oOps = new DBOperativeCollection();
        // Cost records live under the AssetManagement moniker and are filtered on InspectionKey.
        // The schedule queries use ResourcesManager.Scheduling and a field named Inspection.
        string sMonikerID = "AssetManagement";
        string sMonikerComp = "";
        sMonikerComp = "AssetInspectionFleetEquipmentCost";
        oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".AssetType.AssetType", ComparisonOperator.Equal, iCompKey));
        oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".InspectionKey", ComparisonOperator.Equal, iInspKey));
        oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".Source", ComparisonOperator.Equal, sSourceCode));
        
        IAssetInspectionFleetEquipmentCostCollection oInspEqCosts = (IAssetInspectionFleetEquipmentCostCollection) NewComponent("Welririx.AssetManagement.AssetInspectionFleetEquipmentCostCollection");
        oResult = oResult + oInspEqCosts.Load(oOps);
        foreach(IAssetInspectionFleetEquipmentCost oCost in oInspEqCosts)
        {
             // The values must follow the column order above: key, usage label, type code, unit
             // ID, description, quantity, units, charge start and end, comments and ordinal.
             oTable.Rows.Add(new object[]
                             {
                                 oCost.CostKey,
                                 "Fleet Equipment",
                                 oCost.EquipmentType.Code,
                                 oCost.EquipmentUnit.ID,
                                 oCost.EquipmentType.Description,
                                 oCost.QuantityUsed,
                                 "Equipment",
                                 oCost.ChargeDateTime,
                                 oCost.ChargeDateTimeEnd,
                                 oCost.Comments,
                                 "F" + oCost.CostKey.ToString()
                             });
        }
        
        sMonikerComp = "AssetInspectionPlantEquipmentCost";
        oOps.Clear();
        oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".AssetType.AssetType", ComparisonOperator.Equal, iCompKey));
        oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".InspectionKey", ComparisonOperator.Equal, iInspKey));
        oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".Source", ComparisonOperator.Equal, sSourceCode));
        
        // Same three filters as the fleet query, applied to plant equipment cost records.
        IAssetInspectionPlantEquipmentCostCollection oInspPltCosts = (IAssetInspectionPlantEquipmentCostCollection) NewComponent("Welririx.AssetManagement.AssetInspectionPlantEquipmentCostCollection");
        oResult = oResult + oInspPltCosts.Load(oOps);
        foreach(IAssetInspectionPlantEquipmentCost oCost in oInspPltCosts)
        {
             oTable.Rows.Add(new object[]
                             {
                                 oCost.CostKey,
                                 "Plant Equipment",
                                 oCost.EquipmentType.Code,
                                 oCost.EquipmentUnit.ID,
                                 oCost.EquipmentType.Description,
                                 oCost.QuantityUsed,
                                 "Equipment",
                                 oCost.ChargeDateTime,
                                 oCost.ChargeDateTimeEnd,
                                 oCost.Comments,
                                 "P" + oCost.CostKey.ToString()
                             });
        }
        
        sMonikerComp = "AssetInspectionVehicleCost";
        oOps.Clear();
        oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".AssetType.AssetType", ComparisonOperator.Equal, iCompKey));
        oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".InspectionKey", ComparisonOperator.Equal, iInspKey));
        oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".Source", ComparisonOperator.Equal, sSourceCode));
        
        // Vehicle rows take their code and description from VehicleType and the ID from Vehicle,
        // not from the equipment fields.
        IAssetInspectionVehicleCostCollection oInspVhclCosts = (IAssetInspectionVehicleCostCollection) NewComponent("Welririx.AssetManagement.AssetInspectionVehicleCostCollection");
        oResult = oResult + oInspVhclCosts.Load(oOps);
        foreach(IAssetInspectionVehicleCost oCost in oInspVhclCosts)
        {
             oTable.Rows.Add(new object[]
                             {
                                 oCost.CostKey,
                                 "Vehicle",
                                 oCost.VehicleType.Code,
                                 oCost.Vehicle.ID,
                                 oCost.VehicleType.Description,
                                 oCost.QuantityUsed,
                                 "Equipment",
                                 oCost.ChargeDateTime,
                                 oCost.ChargeDateTimeEnd,
                                 oCost.Comments,
                                 "V" + oCost.CostKey.ToString()
                             });
        }
        
        sMonikerComp = "AssetInspectionLaborCost";
        oOps.Clear();
        oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".AssetType.AssetType", ComparisonOperator.Equal, iCompKey));
        oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".InspectionKey", ComparisonOperator.Equal, iInspKey));
        oOps.Add(new IDOperativeByCommonID(sMonikerID, sMonikerComp+".Source", ComparisonOperator.Equal, sSourceCode));
        
        IAssetInspectionLaborCostCollection oInspLbrCosts = (IAssetInspectionLaborCostCollection) NewComponent("Welririx.AssetManagement.AssetInspectionLaborCostCollection");
        oResult = oResult + oInspLbrCosts.Load(oOps);
        foreach(IAssetInspectionLaborCost oCost in oInspLbrCosts)
        {
             // Labor rows put the pay type code in the description column and HoursWorked in the
             // usage column, with "Hours" as the units.
             oTable.Rows.Add(new object[]
                             {
                                 oCost.CostKey,
                                 "Labor",
                                 oCost.JobClassification.Code,
                                 oCost.Employee.EmployeeID,
                                 oCost.PayType.Code,
                                 oCost.HoursWorked,
                                 "Hours",
                                 oCost.ChargeDateTime,
                                 oCost.ChargeDateTimeEnd,
                                 oCost.Comments,
                                 "L" + oCost.CostKey.ToString()
                             });
        }
        
        // Looks up the grid control first and the grid state second. This is the reverse of the
        // order used in RuleSelectSchedules.
        Grid oGrid = (Grid) FindControl("gridResourceUsage");
        if (oGrid != null)
        {
             oResult = oResult + oGrid.AddData(oTable);
        }
        else
        {
             //try gridState
             GridState oGridState = (GridState) GetControlValueContaining("gridResourceUsage");
             if (oGridState != null)
             {
                  oResult = oResult + oGridState.AddData(oTable);
             }
        }
        
        return oResult;
     }
        
     /// <summary>
     /// The type string picks which schedule component to build. An unknown type leaves oSchedule
     /// null and returns Success with no change. A found schedule gets IsCosted set to true and is
     /// saved inside a transaction named "UpdateSchedule"; the begin, commit and rollback calls
     /// must all use that same name.
     /// </summary>
     public Result UpdateScheduleCosted(int iScheduleKey, string type)
     {
        Result oResult = Result.Success;
        IComponent oSchedule = null;
        switch (type)
        {
             case "FleetEquipment" :
                  oSchedule = this.NewComponent("Welririx.ResourcesManager.Scheduling.FleetEquipmentSchedule");
                  break;
             case "PlantEquipment" :
                  oSchedule = this.NewComponent("Welririx.ResourcesManager.Scheduling.PlantEquipmentSchedule");
                  break;
             case "Vehicle" :
                  oSchedule = this.NewComponent("Welririx.ResourcesManager.Scheduling.VehicleSchedule");
                  break;
             case "Employee" :
                  oSchedule = this.NewComponent("Welririx.ResourcesManager.Scheduling.EmployeeSchedule");
                  break;
        }
        
        if (oSchedule != null)
        {
             oResult = oResult + oSchedule.SetProperty("ScheduleKey", iScheduleKey);
             oResult = oResult + oSchedule.LoadByKey();
             // A schedule key with no matching row is skipped without an update, and the Result
             // still carries the load outcome.
             if (oResult.IsSuccess && !oResult.IsNoDataFound)
             {
                 oResult = oResult + oSchedule.BeginTransaction("UpdateSchedule");
                 if (oResult.IsSuccess)
                 {
                      oResult = oResult + oSchedule.SetProperty("IsCosted", true);
                      oResult = oResult + oSchedule.Update();
                 }
                 // A failure in BeginTransaction, SetProperty or Update leads to a rollback, so
                 // IsCosted is kept only when all three succeed.
                 if (oResult.IsSuccess)
                 {
                      oResult = oResult + oSchedule.CommitTransaction("UpdateSchedule");
                 }
                 else
                 {
                      oResult = oResult + oSchedule.RollBackTransaction("UpdateSchedule");
                 }
             }
        }
        return oResult;
     }
          
}
}
