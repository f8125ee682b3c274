/*
 * Adds inspection cost records for contracted services, vehicles and tools, and costs every row of
 * a schedules grid. Each entry method validates the charge period held in the "persist" (dates)
 * and "persist2" (times) components with CheckChargeFields. It then opens a transaction on the
 * matching cost collection and hands the period and a ResourceUsageParams bundle to
 * ResourceUsageUtils.ResourceUsageDateAndTimeCosting, together with an Add*UsageRecord callback.
 * Each callback builds one cost component, fills it from the shared components and applet state,
 * picks a rate, computes TotalCost and adds it in its own transaction. The entry method then
 * commits and reloads the collection, or rolls back, and finally blanks any charge fields that
 * CheckChargeFields filled in.
 */
using System;
using System.Data;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

using Welririx.AssetManagement;
using Welririx.AssetManagement.Fleet;
using Welririx.Contract;
using Welririx.Resources;
using Welririx.WorkManagement;

namespace Welririx.AssetManagement
{
  public partial class INSPCostsAddApplet: Welririx.UI.Web.VisualApplet
  {
    #region private methods
		
    /// <summary>
    /// Records contracted-service usage for the current inspection, using the charge period on the
    /// "persist"/"persist2" components; the returned Result gathers validation, transaction,
    /// costing and reload outcomes.
    /// </summary>
    private Result AddNewContractedServicesUsage(int ContractKey, 
                                                 string contractorID, 
                                                 int LineItemKey, 
                                                 int RateKey, 
                                                 bool bVariableRate, 
                                                 double workHours, 
                                                 string comments) {
      Result retVal = Result.Success;

      // The collection owns the outer transaction, and the "persist" and "persist2" components
      // hold the charge dates and times entered on the form.
      IAssetInspectionContractorCostCollection contractedServicesCosts = (IAssetInspectionContractorCostCollection)CompList.GetByID("ContractorInspectionCostCollection");
      IAssetInspectionLaborCost costDates = (IAssetInspectionLaborCost)CompList.GetByID("persist");
      IAssetInspectionLaborCost costTimes = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

      ResourceUsageParams csParams   = new ResourceUsageParams();
      csParams.ContractKey = ContractKey;
      csParams.ContractorID = contractorID;
      csParams.LineItemKey = LineItemKey;
      csParams.RateKey = RateKey;
      csParams.VariableRate = bVariableRate;
      csParams.Usage = workHours;
      csParams.Comments = comments;

      // Besides validating, this can fill in an empty end date and end time and sets the
      // DateChargeTo/TimeCharge flags read at the end of this method, so it must run before the
      // dates are read below.
      retVal += this.CheckChargeFields(true);

      if(retVal.IsSuccess)
      {
        // The outer transaction spans every record the callback adds, so a failure in any one of
        // them rolls all of them back.
        retVal += contractedServicesCosts.BeginTransaction(CostTransactionName);
			
        if (retVal.IsSuccess) {
          // The costing helper receives the period and parameters and calls
          // AddContractedServicesUsageRecord to create the records.
          retVal += ResourceUsageUtils.ResourceUsageDateAndTimeCosting(costDates.ChargeDateTime, 
            costDates.ChargeDateTimeEnd, 
            costTimes.ChargeDateTime, 
            costTimes.ChargeDateTimeEnd,
            csParams,
            new ResourceUsageUtils.AddUsageRecord(AddContractedServicesUsageRecord),
            CurrentUser);
        }
        // On success the new records are committed and the collection is reloaded so the visual
        // shows them; otherwise the rollback undoes every record added inside this transaction.
        if(retVal.IsSuccess) {
          retVal += contractedServicesCosts.CommitTransaction(CostTransactionName);
				
          // 3. we then need to reload the collection to update the visual
          retVal += this.ReloadCostCollection(contractedServicesCosts);}else{
          retVal += contractedServicesCosts.RollBackTransaction(CostTransactionName);
        }
      }//check charge fields    

      // A "No" flag means CheckChargeFields copied the start into an empty end, so the end is
      // blanked again and the form shows it as unset whatever the outcome.
      if (GetStateValue("DateChargeTo").ToString() == "No")
        costDates.ChargeDateTimeEnd = DateTime.MinValue;

      if (GetStateValue("TimeCharge").ToString() == "No")
      {
        costTimes.ChargeDateTime = DateTime.MinValue;
        costTimes.ChargeDateTimeEnd = DateTime.MinValue;
      }

      return retVal;
    }
		
    /// <summary>
    /// Costing callback: builds and adds one contractor cost for the period from chargeStart to
    /// chargeEnd, starting from the values on the "ContractorInspectionCost" component.
    /// </summary>
    private Result AddContractedServicesUsageRecord(DateTime chargeStart, 
                                                    DateTime chargeEnd,
                                                    double days, 
                                                    double percentageHours,
                                                    ResourceUsageParams serviceParams) {
      Result retVal = Result.Success;
      IAssetInspectionContractorCost contractor_contractInfo = (IAssetInspectionContractorCost)CompList.GetByID("ContractorInspectionCost");
      IAssetInspectionLaborCost csCostsValues = (IAssetInspectionLaborCost)CompList.GetByID("persist");

      IAssetInspectionContractorCost csCost = (IAssetInspectionContractorCost)NewComponent("Welririx.AssetManagement.AssetInspectionContractorCost");

      // The template component supplies every field not overwritten below.
      csCost.CopyFrom(contractor_contractInfo);

      // The full usage is kept unless days is positive, in which case CalculateUsagePercentage
      // changes workHours from the usage, days and percentageHours.
      double workHours= serviceParams.Usage;
			
      if(days > 0) {
        retVal += ResourceUsageUtils.CalculateUsagePercentage(serviceParams.Usage, days, percentageHours, ref workHours);
      }
			
      csCost.Usage = workHours;
      csCost.Comments = serviceParams.Comments;
      csCost.ChargeDateTime = chargeStart;
      csCost.ChargeDateTimeEnd = chargeEnd;
			
      // Each related object gets its key and is then loaded, so its details (such as
      // ContractRate.Rate used below) are current before the record is priced.
      csCost.Contract.ContractKey = serviceParams.ContractKey;
      csCost.Contract.LoadByKey();
			
      csCost.ContractorContact.ContractorId = serviceParams.ContractorID;
      csCost.ContractorContact.LoadByContractorId();
			
      csCost.ContractLineItem.ContractLineItemKey = serviceParams.LineItemKey;
      csCost.ContractLineItem.LoadByKey();
			
      csCost.ContractRate.RateKey = serviceParams.RateKey;
      csCost.ContractRate.LoadByKey();

      // The inspection key, asset type and inspection type come from applet state.
      csCost.InspectionKey  = Converter.CastToInt(GetStateValue(SV_INSPKEY));
      csCost.AssetType.AssetType = Converter.CastToInt(GetStateValue(SV_COMPTYPE));
      csCost.InspectionType = Converter.CastToInt(GetStateValue(SV_INSPTYPEKEY));
      // Source is the character code of the first non-blank character of the SV_SOURCE state
      // value, cast to AssetInspectionSource.
      char[] cs = (GetStateValue(SV_SOURCE)).ToString().Trim().ToCharArray();
      csCost.Source         = (AssetInspectionSource)((int)cs[0]);
			
      // The entered rate applies only when it is nonzero and the rate is variable; for example a
      // contract rate of 40 and an entered rate of 55 gives 55 when variable and 40 otherwise.
      if(csCostsValues.Rate.Equals(0) || !serviceParams.VariableRate) {
        csCost.Rate = csCost.ContractRate.Rate;
      }
      else {
        csCost.Rate = csCostsValues.Rate;
      }
      // TotalCost is rate times usage, worked in double and cast to decimal: a rate of 55 with 8
      // hours gives 440.
      csCost.TotalCost = (decimal)((double)csCost.Rate * csCost.Usage);
      // A budget key is kept only when its BudgetNumberKey is greater than 1; keys of 1 or less
      // leave the field null.
      csCost.DestinationBudgetKey = (csCostsValues.DestinationBudgetKey.BudgetNumberKey > 1) ? csCostsValues.DestinationBudgetKey : null;
      csCost.SourceBudgetKey = (csCostsValues.SourceBudgetKey.BudgetNumberKey > 1) ? csCostsValues.SourceBudgetKey : null;

      // Each record has its own named transaction, nested within the collection transaction opened
      // by the caller.
      retVal = csCost.BeginTransaction("AddCSCost");
      if(retVal.IsSuccess) {
        retVal = csCost.Add();
      }

      if(retVal.IsSuccess) {
        csCost.CommitTransaction("AddCSCost");
      }else {
        csCost.RollBackTransaction("AddCSCost");
      }

      return retVal;
    }

    /// <summary>
    /// Vehicle entry point using the form's charge period: it validates first, then passes the
    /// dates and times from "persist"/"persist2" to the overload that takes them explicitly.
    /// </summary>
    private Result AddNewVehicleUsage(string vehicleID,
                                      string vehicleType,
                                      string operatorID,
                                      double usage,
                                      double totalUsage,
                                      string comments) 
    {
      Result retVal = Result.Success;
			
      IAssetInspectionLaborCost costDates     = (IAssetInspectionLaborCost)CompList.GetByID("persist");
      IAssetInspectionLaborCost costTimes = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

      retVal = this.CheckChargeFields(true);
      string dateChargeTo = GetStateValue("DateChargeTo").ToString();

      if(retVal.IsSuccess)
      {
        // CheckChargeFields runs here and again inside the overload it calls; the second run sees
        // the end date already filled in and keeps DateChargeTo at "Yes", so the flag from the first
        // run is kept here and used for the reset below.
        retVal = AddNewVehicleUsage(vehicleID,
                             vehicleType,
                             operatorID,
                             usage,
                             totalUsage,
                             comments,
                             costDates.ChargeDateTime,
                             costDates.ChargeDateTimeEnd,
                             costTimes.ChargeDateTime,
                             costTimes.ChargeDateTimeEnd);
      }

      // Only the date end is blanked here; the overload already handles the TimeCharge flag.
      if (dateChargeTo == "No")
        costDates.ChargeDateTimeEnd = DateTime.MinValue;

      return retVal;
    }

    /// <summary>
    /// Records vehicle usage for an explicit date and time range; it is also called per grid row by
    /// RuleAddAllSchedules, with the schedule's from and to times as both the date range and the
    /// time range.
    /// </summary>
    private Result AddNewVehicleUsage(string vehicleID,
                                      string vehicleType,
                                      string operatorID,
                                      double usage,
                                      double totalUsage,
                                      string comments,
                                      DateTime ChargeDate,
                                      DateTime ChargeDateEnd,
                                      DateTime ChargeTime,
                                      DateTime ChargeTimeEnd) 
    {
      Result retVal = Result.Success;
      IAssetInspectionVehicleCostCollection vehicleCosts = (IAssetInspectionVehicleCostCollection)CompList.GetByID("VehicleInspectionCostCollection");
      IAssetInspectionLaborCost costDates     = (IAssetInspectionLaborCost)CompList.GetByID("persist");
      IAssetInspectionLaborCost costTimes = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

      ResourceUsageParams vehParams   = new ResourceUsageParams();
      vehParams.Comments       = comments;
      vehParams.EquipmentAssetID    = vehicleID;
      vehParams.EquipmentType  = vehicleType;
      vehParams.OperatorID     = operatorID;
      vehParams.Usage          = usage;
      vehParams.TotalUsage     = totalUsage;
			
      // This runs CheckChargeFields on the form components even when the range comes from the
      // arguments, so a failed check of those fields stops the record from being added.
      retVal += this.CheckChargeFields(true);
      if(retVal.IsSuccess)
      {
        retVal += vehicleCosts.BeginTransaction(CostTransactionName);
			
        if (retVal.IsSuccess) {
          retVal += ResourceUsageUtils.ResourceUsageDateAndTimeCosting(ChargeDate, 
            ChargeDateEnd, 
            ChargeTime, 
            ChargeTimeEnd,
            vehParams,
            new ResourceUsageUtils.AddUsageRecord(AddVehicleUsageRecord),
            CurrentUser);
        }
        if(retVal.IsSuccess) {
          retVal += vehicleCosts.CommitTransaction(CostTransactionName);
				
          // 3. we then need to reload the collection to update the visual
          retVal += this.ReloadCostCollection(vehicleCosts);
        }
        else {
          retVal += vehicleCosts.RollBackTransaction(CostTransactionName);
        }
      }//check charge fields

      if (GetStateValue("DateChargeTo").ToString() == "No")
        costDates.ChargeDateTimeEnd = DateTime.MinValue;

      if (GetStateValue("TimeCharge").ToString() == "No")
      {
        costTimes.ChargeDateTime = DateTime.MinValue;
        costTimes.ChargeDateTimeEnd = DateTime.MinValue;
      }

      // A vehicle ID was supplied, so OnVEHChange runs afterwards and its result is added to the
      // returned Result.
      if (vehicleID.Length > 0)
        retVal += OnVEHChange();

      return retVal;
    }
		
    /// <summary>
    /// Costing callback: builds and adds one vehicle cost and may update the vehicle's total usage,
    /// starting from the values on the "VehicleInspectionCost" component.
    /// </summary>
    private Result AddVehicleUsageRecord(DateTime chargeStart, 
                                         DateTime chargeEnd,
                                         double days, 
                                         double percentageHours,
                                         ResourceUsageParams vehParams) {
      Result retVal = Result.Success;
      IAssetInspectionVehicleCost vehicleCost_params = (IAssetInspectionVehicleCost)CompList.GetByID("VehicleInspectionCost");

      IVehicle vehicleAsset = (IVehicle)NewComponent("Welririx.AssetManagement.Fleet.Vehicle");
      IAssetInspectionLaborCost costValues = (IAssetInspectionLaborCost)CompList.GetByID("persist");

      IAssetInspectionVehicleCost vehCost = (IAssetInspectionVehicleCost)NewComponent("Welririx.AssetManagement.AssetInspectionVehicleCost");

      vehCost.CopyFrom(vehicleCost_params);

      double usage = vehParams.Usage;
			
      if(days > 0) {
        retVal += ResourceUsageUtils.CalculateUsagePercentage(vehParams.Usage, days, percentageHours, ref usage);
      }

      // The vehicle is loaded only when an ID was given; a failed load replaces retVal, including
      // any result from the usage calculation above.
      if (vehParams.EquipmentAssetID.Length > 0) {
        vehicleAsset.ID = vehParams.EquipmentAssetID;
        retVal = vehicleAsset.LoadByID();
      }

      // For a loaded vehicle the usage is added to its total, but a positive TotalUsage passed in
      // replaces the sum: a total of 1000 with usage 50 becomes 1050, or 1200 when 1200 was
      // passed.
      if(vehicleAsset.IsLoaded) {
        vehicleAsset.TotalUsage += usage;
        if (vehParams.TotalUsage > 0)
          vehicleAsset.TotalUsage = vehParams.TotalUsage;
        vehCost.Vehicle.AssetKey = vehicleAsset.AssetKey;
        vehCost.VehicleType.Code = vehicleAsset.UnitType.Code;
      } else {					
        // Without a loaded vehicle the cost uses AssetKey 1 and the equipment type passed in; the
        // Update step below requires an AssetKey above 1, so it is skipped in this case.
        vehCost.Vehicle.AssetKey = 1;
        vehCost.VehicleType.Code = vehParams.EquipmentType;
      }
			
      vehCost.Operator.EmployeeID = vehParams.OperatorID;
      vehCost.QuantityUsed = usage;
      vehCost.Comments = vehParams.Comments;
			
      vehCost.InspectionKey  = Converter.CastToInt(GetStateValue(SV_INSPKEY));
      vehCost.AssetType.AssetType = Converter.CastToInt(GetStateValue(SV_COMPTYPE));
      vehCost.InspectionType = Converter.CastToInt(GetStateValue(SV_INSPTYPEKEY));
      char[] cs = (GetStateValue(SV_SOURCE)).ToString().Trim().ToCharArray();
      vehCost.Source         = (AssetInspectionSource)((int)cs[0]);
			
      vehCost.ChargeDateTime     = chargeStart;
      vehCost.ChargeDateTimeEnd  = chargeEnd;		
			

      // Rate precedence: a nonzero entered rate, then the vehicle type's rate when its code is
      // neither empty nor a single space, then the unit type rate of a vehicle whose AssetKey is
      // above 1; if none applies, the rate copied from the template stays.
      if(!costValues.Rate.Equals(0)) {
        vehCost.Rate = costValues.Rate;
      }else if (vehCost.VehicleType != null && 
                vehCost.VehicleType.Code.Length > 0 &&
                !vehCost.VehicleType.Code.Equals(" "))
      {
        vehCost.Rate = vehCost.VehicleType.Rate;
      }else if(vehicleAsset.AssetKey > 1){    
        vehCost.Rate = vehicleAsset.UnitType.Rate;
      }

      // TotalCost is rate times QuantityUsed, worked in double and cast to decimal.
      vehCost.TotalCost = (decimal)((double)vehCost.Rate * vehCost.QuantityUsed);
      vehCost.DestinationBudgetKey = (costValues.DestinationBudgetKey.BudgetNumberKey > 1) ? costValues.DestinationBudgetKey : null;
      vehCost.SourceBudgetKey = (costValues.SourceBudgetKey.BudgetNumberKey > 1) ? costValues.SourceBudgetKey : null;

      retVal = vehCost.BeginTransaction("AddVEHCosts");
      if(retVal.IsSuccess) {
        retVal = vehCost.Add();
      }

      // The vehicle's total usage is saved only after a successful add, for a real vehicle with a
      // positive total, and only when the current user holds the vehicle's system license; its
      // Update result is not added to retVal.
      if(retVal.IsSuccess && vehCost.Vehicle.AssetKey > 1 && 
         vehicleAsset.TotalUsage > 0 && CurrentUser.HasLicense(vehicleAsset.SystemLicense)) {
        vehicleAsset.TotalUsageSourceType = TotalUsageSourceType.Inspection;
				
        vehicleAsset.TotalUsageSource = vehCost.InspectionKey;
        vehicleAsset.Update(chargeStart);
      }
			
      // Commit or rollback depends only on the add, since the vehicle update above does not change
      // retVal.
      if(retVal.IsSuccess) {
        vehCost.CommitTransaction("AddVEHCosts");
      }else {
        vehCost.RollBackTransaction("AddVEHCosts");
      }

      return retVal;
    }

    /// <summary>
    /// Validates the charge period on "persist" (dates) and "persist2" (times), fills in missing
    /// end values, and records in state whether it did so, using the DateChargeTo and TimeCharge
    /// flags that the callers read afterwards.
    /// </summary>
    private Result CheckChargeFields(bool fromLaborOrProfessionalCost)
    {
      Result retVal = Result.Success;
      IAssetInspectionLaborCost persist = (IAssetInspectionLaborCost)CompList.GetByID("persist");
      IAssetInspectionLaborCost persist2= (IAssetInspectionLaborCost)CompList.GetByID("persist2");

      string errorMsg = "";

      // Both flags start at "Yes" on every call, so they only describe the most recent check.
      SaveStateValue("DateChargeTo", "Yes");
      SaveStateValue("TimeCharge", "Yes");

      // An empty end date (zero ticks) is set to a copy of the start, making a one-point period: a
      // start of 08:30 with no end becomes 08:30 to 08:30.
      if(persist.ChargeDateTimeEnd.Ticks== 0)
      {
        persist.ChargeDateTimeEnd = new DateTime(persist.ChargeDateTime.Year,
          persist.ChargeDateTime.Month,
          persist.ChargeDateTime.Day,
          persist.ChargeDateTime.Hour, 
          persist.ChargeDateTime.Minute, 
          persist.ChargeDateTime.Second, 
          persist.ChargeDateTime.Millisecond);
        SaveStateValue("DateChargeTo", "No");      
      }

      // When a start date is set and both the start time and the end date have no time of day, the
      // time end becomes 23:59:59.999 on its own date, so the period covers the rest of the day.
      if(persist.ChargeDateTime.Ticks != 0 && persist2.ChargeDateTime.TimeOfDay.Ticks == 0 &&
         persist.ChargeDateTimeEnd.TimeOfDay.Ticks == 0)
      {
        persist2.ChargeDateTimeEnd = new DateTime(persist2.ChargeDateTimeEnd.Year,
          persist2.ChargeDateTimeEnd.Month,
          persist2.ChargeDateTimeEnd.Day,
          23,
          59, 
          59,
          999);
        SaveStateValue("TimeCharge", "No");
      }
			
      // An end date earlier than the start is an error with code 3, and its message is loaded from
      // the local string "ChargeToLessThanChargeFrom".
      if(persist.ChargeDateTimeEnd < persist.ChargeDateTime)
      {
        retVal = base.LoadLocalString(ref errorMsg, "ChargeToLessThanChargeFrom", new string[0]);
        retVal += new Result(3L, ResultSeverity.Error, errorMsg);
      }
			
      // A start time later than the end time is an error, except when the caller passed true and
      // the start and end dates fall on different days, because then the period spans more than
      // one day.
      if(persist2.ChargeDateTime > persist2.ChargeDateTimeEnd && 
        !(fromLaborOrProfessionalCost && !persist.ChargeDateTime.Date.Equals(persist.ChargeDateTimeEnd.Date)))
      {
        retVal = base.LoadLocalString(ref errorMsg, "ChargeToLessThanChargeFromTime", new string[0]);
        retVal += new Result(3L, ResultSeverity.Error, errorMsg);
      }

      return retVal;
    }

    /// <summary>
    /// Tool entry point using the form's charge period; unlike the other entry points it checks the
    /// charge fields with false, so a start time later than the end time is rejected even across
    /// several days.
    /// </summary>
    private Result AddNewToolUsage(string toolID, 
                                   double quantity,
                                   string comments) {
      Result retVal = Result.Success;
			
      IAssetInspectionToolCostCollection toolCosts = (IAssetInspectionToolCostCollection)CompList.GetByID("ToolInspectionCostCollection");
      IAssetInspectionLaborCost costDates      = (IAssetInspectionLaborCost)CompList.GetByID("persist");
      IAssetInspectionLaborCost costTimes  = (IAssetInspectionLaborCost)CompList.GetByID("persist2");      

      // Here a failed check replaces retVal instead of adding to it, and the flag resets below
      // still run.
      retVal = this.CheckChargeFields(false);
      if (retVal.IsSuccess)
      {
        ResourceUsageParams toolParams   = new ResourceUsageParams();
        toolParams.ToolCode        = toolID;
        toolParams.Usage           = quantity;
        toolParams.Comments        = comments;
			
        retVal += toolCosts.BeginTransaction(CostTransactionName);
			
        if (retVal.IsSuccess) {
          retVal += ResourceUsageUtils.ResourceUsageDateAndTimeCosting(costDates.ChargeDateTime,
            costDates.ChargeDateTimeEnd,
            costTimes.ChargeDateTime,
            costTimes.ChargeDateTimeEnd,
            toolParams,
            new ResourceUsageUtils.AddUsageRecord(AddToolUsageRecord),
            CurrentUser);
        }
			
        if (retVal.IsSuccess) {
          retVal += toolCosts.CommitTransaction(CostTransactionName);
				
          // 3. we then need to reload the collection to update the visual
          retVal += ReloadCostCollection(toolCosts);
        } else {
          retVal += toolCosts.RollBackTransaction(CostTransactionName);
        }
      }
      if (GetStateValue("DateChargeTo").ToString() == "No")
        costDates.ChargeDateTimeEnd = DateTime.MinValue;

      if (GetStateValue("TimeCharge").ToString() == "No")
      {
        costTimes.ChargeDateTime = DateTime.MinValue;
        costTimes.ChargeDateTimeEnd = DateTime.MinValue;
      }

      return retVal;
    }
		
    /// <summary>
    /// Costing callback: builds and adds one tool cost, starting from the values on the
    /// "ToolInspectionCost" component.
    /// </summary>
    private Result AddToolUsageRecord(DateTime chargeStart, 
                                      DateTime chargeEnd,
                                      double days, 
                                      double percentageHours,
                                      ResourceUsageParams toolParams) {
      Result retVal = Result.Success;
      IAssetInspectionLaborCost costValues = (IAssetInspectionLaborCost)CompList.GetByID("persist");
			
      IAssetInspectionToolCost toolCosts_params = (IAssetInspectionToolCost)CompList.GetByID("ToolInspectionCost");

      IAssetInspectionToolCost toolCost = (IAssetInspectionToolCost)NewComponent("Welririx.AssetManagement.AssetInspectionToolCost");

      toolCost.CopyFrom(toolCosts_params);

      double usage = toolParams.Usage;
			
      if(days > 0) {
        retVal += ResourceUsageUtils.CalculateUsagePercentage(toolParams.Usage, days, percentageHours, ref usage);
      }
			
      toolCost.Tool.Code      =  toolParams.ToolCode;
      toolCost.QuantityUsed       = usage;
      toolCost.Comments           = toolParams.Comments;
			
      toolCost.ChargeDateTime     = chargeStart;
      toolCost.ChargeDateTimeEnd  = chargeEnd;		
		
      // A nonzero entered rate is used; otherwise the tool's own rate applies.
      if(!costValues.Rate.Equals(0)) {
        toolCost.Rate = costValues.Rate;
      }else {
        toolCost.Rate = toolCost.Tool.Rate;
      }
			
      toolCost.TotalCost = (decimal)((double)toolCost.Rate * toolCost.QuantityUsed);
      toolCost.DestinationBudgetKey = (costValues.DestinationBudgetKey.BudgetNumberKey > 1) ? costValues.DestinationBudgetKey : null;
      toolCost.SourceBudgetKey = (costValues.SourceBudgetKey.BudgetNumberKey > 1) ? costValues.SourceBudgetKey : null;
      toolCost.InspectionKey   = Converter.CastToInt(GetStateValue(SV_INSPKEY));
      toolCost.AssetType.AssetType = Converter.CastToInt(GetStateValue(SV_COMPTYPE));
      char[] cs = (GetStateValue(SV_SOURCE)).ToString().Trim().ToCharArray();
      toolCost.Source          = (AssetInspectionSource)((int)cs[0]);
      toolCost.InspectionType  = Converter.CastToInt(GetStateValue(SV_INSPTYPEKEY));
			
      retVal = toolCost.BeginTransaction("AddToolCosts");
      if(retVal.IsSuccess) {
        retVal = toolCost.Add();
      }
			
      if(retVal.IsSuccess) {
        toolCost.CommitTransaction("AddToolCosts");
      }else {
        toolCost.RollBackTransaction("AddToolCosts");
      }
			
      return retVal;
    }

    #endregion

    #region rules
    /// <summary>
    /// Costs every row of the schedules grid, choosing the resource kind from the first character
    /// of the gcOrdinal column: E for employees, V for vehicles, F for fleet equipment and P for
    /// plant equipment; other letters are skipped.
    /// </summary>
    public Result RuleAddAllSchedules() 
    {
      Result retVal = Result.Success;
      object gridState = base.GetControlValue(base.GetDecoratedName("gridSchedules"));
      if (gridState is GridState) {
        GridState selectedScheduled = (GridState)gridState;

        DataView dv = selectedScheduled.Data;
        // All rows of the DataView's underlying table are visited, not just the rows visible
        // through the view.
        foreach (DataRow rw in dv.Table.Rows) {
          string sOrdinal = (string) rw.ItemArray.GetValue(dv.Table.Columns.IndexOf("gcOrdinal"));
          string sUnitType = (string) rw.ItemArray.GetValue(dv.Table.Columns.IndexOf("gcUnitType"));
          string sID = (string) rw.ItemArray.GetValue(dv.Table.Columns.IndexOf("gcID"));
          // Usage comes from the form control whose name contains "ebUsage", not from the row, so
          // each row is charged the same usage.
          double dUsage = Converter.CastToDouble(GetControlValueContaining("ebUsage"));
          string sJobClass = (string) rw.ItemArray.GetValue(dv.Table.Columns.IndexOf("gcJobClass"));
          double dTotalUsage = Converter.CastToDouble(rw.ItemArray.GetValue(dv.Table.Columns.IndexOf("gcTotalUsage")));
          DateTime dtFromTime = (DateTime) rw.ItemArray.GetValue(dv.Table.Columns.IndexOf("gcFromTime"));
          DateTime dtToTime = (DateTime) rw.ItemArray.GetValue(dv.Table.Columns.IndexOf("gcToTime"));
          int iScheduleKey = Converter.CastToInt(rw.ItemArray.GetValue(dv.Table.Columns.IndexOf("gcScheduleKey")));
          // For each kind the usage record is added first, and the schedule is marked costed under
          // the matching type name only when that add succeeds.
          switch (sOrdinal.Substring(0,1)) 
          {
            case "E":
              retVal = AddNewLaborUsage(sID, sJobClass, dUsage, "", dtFromTime, dtToTime, dtFromTime, dtToTime);
              if (!retVal.IsSuccess) break;
              retVal += UpdateScheduleCosted(iScheduleKey, "Employee");
              break;
            case "V":
              retVal = AddNewVehicleUsage(sID, sUnitType, "", dUsage, dTotalUsage, "", dtFromTime, dtToTime, dtFromTime, dtToTime);
              if (!retVal.IsSuccess) break;
              retVal += UpdateScheduleCosted(iScheduleKey, "Vehicle");
              break;
            case "F" :
              retVal = AddNewFleetEquipmentUsage(sID, sUnitType, "", dUsage, dTotalUsage, "", dtFromTime, dtToTime, dtFromTime, dtToTime);
              if (!retVal.IsSuccess) break;
              retVal += UpdateScheduleCosted(iScheduleKey, "FleetEquipment");
              break;
            case "P":
              retVal = AddNewPlantEquipmentUsage(sID, sUnitType, "", dUsage, dTotalUsage, "", dtFromTime, dtToTime, dtFromTime, dtToTime);
              if (!retVal.IsSuccess) break;
              retVal += UpdateScheduleCosted(iScheduleKey, "PlantEquipment");
              break;
          }
          // The first failing row stops the loop; rows costed before it keep their committed
          // records.
          if (!retVal.IsSuccess) break;
        }
        // After full success the schedule selection and the current-usages grid are refreshed.
        if (retVal.IsSuccess) 
        {
          RuleSelectSchedules();
          LoadCurrentUsagesGrid();
        }
      }
      
      return retVal;
    }
		#endregion
		
  }// Class
}// Namespace
