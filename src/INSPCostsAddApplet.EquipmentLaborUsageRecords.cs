/*
 * Records equipment, labor and contractor usage costs against the inspection whose keys are held
 * in the applet's state. The AddNew methods read the charge dates from the "persist" panel and the
 * charge times from the "persist2" panel, and they run CheckChargeFields. They then open a named
 * transaction on the matching cost collection and hand a record callback to
 * ResourceUsageUtils.ResourceUsageDateAndTimeCosting. Each callback copies a template panel into a
 * new cost component, fills in keys, rate and budgets from state and the "persist" panel, and adds
 * it in its own named transaction. The equipment callbacks also update the unit's total usage.
 * Afterwards, panel date and time fields are blanked when the DateChargeTo or TimeCharge state
 * value is "No".
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.NamedValues;
using Welririx.Resources;
using Welririx.Security;
using Welririx.UI.Web;
using Welririx.AssetManagement.Plant;
using Welririx.AssetManagement.Fleet;
using Welririx.WorkManagement;
using Welririx.AssetManagement.WEBLib.PLANT;

namespace Welririx.AssetManagement
{
    public partial class INSPCostsAddApplet : VisualApplet
    {
        //SM9.2 added FEQ usage costing history
        #region AddFEQUsageRecord
        private Result AddFEQUsageRecord(DateTime chargeStart, DateTime chargeEnd, double days, double percentageHours, ResourceUsageParams feqParams)
        {
            Result result = Result.Success;
            // A fresh fleet unit component. It stays unloaded when no EquipmentAssetID is given,
            // and that sends the code to the fallback branch that uses the typed-in equipment
            // type.
            IFleetEquipment fleetEquipment = (IFleetEquipment)NewComponent("Welririx.AssetManagement.Fleet.FleetEquipment");
            //Get the labor component to retrieve rate
            IAssetInspectionLaborCost inspectionLaborCost = (IAssetInspectionLaborCost)CompList.GetByID("persist");
            // The "persist" panel fetched above supplies the rate and budget keys. This panel is
            // only the template: its values are copied into a new cost component, and that copy is
            // what gets added.
            IAssetInspectionFleetEquipmentCost panel = (IAssetInspectionFleetEquipmentCost)CompList.GetByID("FleetEquipmentInspectionCost");
            IAssetInspectionFleetEquipmentCost cost = (IAssetInspectionFleetEquipmentCost)NewComponent("Welririx.AssetManagement.AssetInspectionFleetEquipmentCost");
            cost.CopyFrom(panel);

            //PMS 22126 - Update the Total Usage
            double usage = feqParams.Usage;
            // Usage starts as the raw parameter. Only when a positive day count is passed is it
            // replaced by the ref output of CalculateUsagePercentage, using the days and
            // percentage of hours the costing routine gave this call.
            if (days > 0)
            {
                result += ResourceUsageUtils.CalculateUsagePercentage(feqParams.Usage, days, percentageHours, ref usage);
            }
            //Retrieve the asset from the database
            if (feqParams.EquipmentAssetID.Length > 0)
            {
                fleetEquipment.ID = feqParams.EquipmentAssetID;
                // Loading by ID sets IsLoaded. Loading replaces any earlier result, so the outcome
                // from this point on reflects the load.
                result = fleetEquipment.LoadByID();
            }

            if (fleetEquipment.IsLoaded)
            {
                // The unit's running total grows by this record's usage, unless an explicit total
                // was entered. For example, a stored total of 100 and a usage of 5 gives 105. An
                // entered total of 250 replaces that with 250.
                fleetEquipment.TotalUsage = fleetEquipment.TotalUsage + usage;
                if (feqParams.TotalUsage > 0)
                {
                    fleetEquipment.TotalUsage = feqParams.TotalUsage;
                }
                // With a loaded unit, the equipment type comes from the unit's own type, not from
                // the typed-in code.
                cost.EquipmentUnit.AssetKey = fleetEquipment.AssetKey;
                cost.EquipmentType.Code = fleetEquipment.UnitType.Code;
            }
            else
            {
                // An asset key of 1 marks "no unit". The later rate fallback and the usage-stamp
                // update both test for a key greater than 1, so they skip this record.
                cost.EquipmentUnit.AssetKey = 1;
                cost.EquipmentType.Code = feqParams.EquipmentType;
            }
            cost.Operator.EmployeeID = feqParams.OperatorID;
            cost.QuantityUsed = usage;
            cost.Comments = feqParams.Comments;

            cost.ChargeDateTime = chargeStart;
            cost.ChargeDateTimeEnd = chargeEnd;
            // Inspection key, asset type and inspection type come from applet state as integers,
            // so every record in a batch points at the same inspection.
            cost.InspectionKey = Converter.CastToInt(GetStateValue(SV_INSPKEY));
            cost.AssetType.AssetType = Converter.CastToInt(GetStateValue(SV_COMPTYPE));
            // The first character of the trimmed SV_SOURCE state value is cast to
            // AssetInspectionSource. The value must be non-empty after trimming, or the index
            // access throws.
            char[] sv_source = GetStateValue(SV_SOURCE).ToString().Trim().ToCharArray();
            cost.Source = (AssetInspectionSource)sv_source[0];
            cost.InspectionType = Converter.CastToInt(GetStateValue(SV_INSPTYPEKEY));

            // Rate precedence: a non-zero rate on the "persist" panel wins. Next comes the
            // equipment type's rate, when its code is neither empty nor a single space. Last comes
            // the loaded unit's type rate. If none applies, the rate copied from the template
            // panel is kept.
            if (inspectionLaborCost.Rate != (decimal)0)
            {
                cost.Rate = inspectionLaborCost.Rate;
            }
            else if (cost.EquipmentType != null && cost.EquipmentType.Code.Length > 0 && !cost.EquipmentType.Code.Equals(" "))
            {
                cost.Rate = cost.EquipmentType.Rate;
            }
            else if (fleetEquipment.AssetKey > 1)
            {
                cost.Rate = fleetEquipment.UnitType.Rate;
            }

            // The product is computed in double and converted back to decimal. For example, a rate
            // of 12.50 and a usage of 4 gives a total cost of 50.
            cost.TotalCost = (decimal)((double)cost.Rate * cost.QuantityUsed);
            // Budget keys of 1 or less count as unset and are stored as null. Only real budget
            // numbers are carried onto the cost.
            cost.DestinationBudgetKey = inspectionLaborCost.DestinationBudgetKey.BudgetNumberKey > 1 ? inspectionLaborCost.DestinationBudgetKey : null;
            cost.SourceBudgetKey = inspectionLaborCost.SourceBudgetKey.BudgetNumberKey > 1 ? inspectionLaborCost.SourceBudgetKey : null;

            // Each record opens its own named transaction. This is separate from the
            // collection-level transaction that the calling AddNew method opened.
            result = cost.BeginTransaction("AddFEQCosts");
            if (result.IsSuccess)
            {
                result = cost.Add();
            }

            // Updatee registry usage stamp...
            if (result.IsSuccess && fleetEquipment.AssetKey > 1 && fleetEquipment.TotalUsage > 0)
            {
                // The usage stamp is written only after the cost was added, for a real unit with a
                // positive total, and only when the current user holds the unit's system license.
                // The update records the inspection as the usage source and the charge start as
                // its date.
                if (CurrentUser.HasLicense(fleetEquipment.SystemLicense))
                {
                    fleetEquipment.TotalUsageSourceType = TotalUsageSourceType.Inspection;
                    fleetEquipment.TotalUsageSource = cost.InspectionKey;
                    result = fleetEquipment.Update(chargeStart);
                }
            }

            // The commit or rollback follows the combined outcome, so a failed unit update also
            // rolls back the cost's transaction. The commit's own result is not folded into the
            // return value.
            if (result.IsSuccess)
            {
                cost.CommitTransaction("AddFEQCosts");
            }
            else
            {
                cost.RollBackTransaction("AddFEQCosts");
            }

            return result;
        }
        #endregion

        //SM9.2 added plant equipment usage costing history
        #region AddNewPlantEquipmentUsage with date/time checks

        /// <summary>
        /// Add new Plant Equipment Usage when date and time are ignored
        /// </summary>
        /// <param name="plantUnitID"></param>
        /// <param name="equipmentType"></param>
        /// <param name="operatorID"></param>
        /// <param name="usage"></param>
        /// <param name="totalUsage"></param>
        /// <param name="comments"></param>
        /// <returns></returns>
        private Result AddNewPlantEquipmentUsage(string plantUnitID, string equipmentType, string operatorID, double usage, double totalUsage, string comments)
        {

            // Date-free entry point. It takes the charge dates from the "persist" panel and the
            // times from "persist2", then delegates to the full overload.
            Result result = Result.Success;
            //retrieve the date and time fields
            IAssetInspectionLaborCost inspectionLaborDateCost = (IAssetInspectionLaborCost)CompList.GetByID("persist");
            IAssetInspectionLaborCost inspectionLaborTimeCost = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

            //Default the end date-time to the same as the start
            result = CheckChargeFields(true);
            // The overload's second check sees the end filled in and keeps DateChargeTo at "Yes".
            string dateChargeTo = (string)GetStateValue("DateChargeTo");

            if (result.IsSuccess)
            {
                // The overload receives the panel values as they stand after CheckChargeFields and
                // runs CheckChargeFields again itself.
                result = AddNewPlantEquipmentUsage(plantUnitID, equipmentType, operatorID, usage, totalUsage, comments,
                   inspectionLaborDateCost.ChargeDateTime, inspectionLaborDateCost.ChargeDateTimeEnd, inspectionLaborTimeCost.ChargeDateTime, inspectionLaborTimeCost.ChargeDateTimeEnd);

            }
            // The flag was read before delegating, so the end date is blanked according to the
            // value seen at that moment, even if the overload failed.
            if (dateChargeTo == "No")
            {
                inspectionLaborDateCost.ChargeDateTimeEnd = DateTime.MinValue;
            }
            return result;
        }

        /// <summary>
        /// Add New Plant Equipment Usage when date and time are given
        /// </summary>
        /// <param name="plantUnitID"></param>
        /// <param name="equipmentType"></param>
        /// <param name="operatorID"></param>
        /// <param name="usage"></param>
        /// <param name="totalUsage"></param>
        /// <param name="comments"></param>
        /// <param name="ChargeDate"></param>
        /// <param name="ChargeDateEnd"></param>
        /// <param name="ChargeTime"></param>
        /// <param name="ChargeTimeEnd"></param>
        /// <returns></returns>
        private Result AddNewPlantEquipmentUsage(string plantUnitID, string equipmentType, string operatorID, double usage, double totalUsage, string comments,
            DateTime ChargeDate, DateTime ChargeDateEnd, DateTime ChargeTime, DateTime ChargeTimeEnd)
        {

            // Full entry point for plant equipment. The whole batch of records runs inside one
            // transaction on the plant cost collection.
            Result result = Result.Success;
            //Get the collection
            IAssetInspectionPlantEquipmentCostCollection inspectionPlantColl = (IAssetInspectionPlantEquipmentCostCollection)CompList.GetByID("PlantEquipmentInspectionCostCollection");
            //Get the panel
            IAssetInspectionLaborCost panelDate = (IAssetInspectionLaborCost)CompList.GetByID("persist");
            IAssetInspectionLaborCost panelTime = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

            //Populate resource parameters
            ResourceUsageParams peqParams = new ResourceUsageParams();
            // These parameters travel unchanged to each AddPEQUsageRecord call. Usage is the raw
            // amount, which that method may scale by days and percentage of hours.
            peqParams.EquipmentAssetID = plantUnitID;
            peqParams.EquipmentType = equipmentType;
            peqParams.OperatorID = operatorID;
            peqParams.Usage = usage;
            peqParams.TotalUsage = totalUsage;
            peqParams.Comments = comments;

            // Results are accumulated with +=, so a failure here, or in any later step, makes the
            // overall result fail.
            result += CheckChargeFields(true);

            if (result.IsSuccess)
            {
                // The collection transaction uses the shared CostTransactionName, so the commit
                // and rollback below must use the same name.
                result += inspectionPlantColl.BeginTransaction(CostTransactionName);

                if (result.IsSuccess)
                {
                    // AddPEQUsageRecord is passed as the callback. Its parameters carry a charge
                    // start and end, a day count and a percentage of hours, all supplied by the
                    // costing routine.
                    result += ResourceUsageUtils.ResourceUsageDateAndTimeCosting(ChargeDate, ChargeDateEnd, ChargeTime, ChargeTimeEnd,
                        peqParams, AddPEQUsageRecord, CurrentUser);
                }

                if (result.IsSuccess)
                {
                    result += inspectionPlantColl.CommitTransaction(CostTransactionName);
                    // The collection is reloaded only after a successful commit, so the grid shows
                    // the newly added rows.
                    result += ReloadCostCollection(inspectionPlantColl);
                }
                else
                {
                    result += inspectionPlantColl.RollBackTransaction(CostTransactionName);
                }
            }

            // The date and time fields are blanked with DateTime.MinValue when their state flag
            // says "No". This happens whether or not the add succeeded.
            if ((string)GetStateValue("DateChargeTo") == "No")
            {
                panelDate.ChargeDateTimeEnd = DateTime.MinValue;
            }
            if ((string)GetStateValue("TimeCharge") == "No")
            {
                panelTime.ChargeDateTime = DateTime.MinValue;
                panelTime.ChargeDateTimeEnd = DateTime.MinValue;
            }

            // When a plant unit was chosen, OnPEQChange runs with an empty argument array. Its
            // result is added to the overall result.
            if (plantUnitID.Length > 0)
            {
                result += OnPEQChange(new object[0]);
            }

            return result;
        }
        #endregion

        #region AddPEQUsageRecord 
        private Result AddPEQUsageRecord(DateTime chargeStart, DateTime chargeEnd, double days, double percentageHours, ResourceUsageParams peqParams)
        {
            Result result = Result.Success;

            // Same flow as the fleet record method, but for plant units: load the unit, set usage
            // and type, pick a rate, add the cost in its own transaction, then stamp the unit's
            // usage.
            IPlantEquipment plantEquipment = (IPlantEquipment)NewComponent("Welririx.AssetManagement.Plant.PlantEquipment");
            //Get the labor component to retrieve rate
            IAssetInspectionLaborCost inspectionLaborCost = (IAssetInspectionLaborCost)CompList.GetByID("persist");
            IAssetInspectionPlantEquipmentCost panel = (IAssetInspectionPlantEquipmentCost)CompList.GetByID("PlantEquipmentInspectionCost");
            IAssetInspectionPlantEquipmentCost cost = (IAssetInspectionPlantEquipmentCost)NewComponent("Welririx.AssetManagement.AssetInspectionPlantEquipmentCost");
            cost.CopyFrom(panel);
            //PMS 22126 - Update the Total Usage

            double usage = peqParams.Usage;
            if (days > 0)
            {
                result += ResourceUsageUtils.CalculateUsagePercentage(peqParams.Usage, days, percentageHours, ref usage);
            }
            //Retrieve the asset from the database
            if (peqParams.EquipmentAssetID.Length > 0)
            {
                plantEquipment.ID = peqParams.EquipmentAssetID;
                result = plantEquipment.LoadByID();
            }

            // When no unit ID was given, or the load failed to find one, the record falls back to
            // asset key 1 and the typed-in equipment type.
            if (plantEquipment.IsLoaded)
            {
                plantEquipment.TotalUsage = plantEquipment.TotalUsage + usage;
                if (peqParams.TotalUsage > 0)
                {
                    plantEquipment.TotalUsage = peqParams.TotalUsage;
                }
                cost.EquipmentUnit.AssetKey = plantEquipment.AssetKey;
                cost.EquipmentType.Code = plantEquipment.UnitType.Code;
            }
            else
            {
                cost.EquipmentUnit.AssetKey = 1;
                cost.EquipmentType.Code = peqParams.EquipmentType;
            }
            cost.Operator.EmployeeID = peqParams.OperatorID;


            cost.QuantityUsed = usage;
            cost.Comments = peqParams.Comments;

            cost.ChargeDateTime = chargeStart;
            cost.ChargeDateTimeEnd = chargeEnd;
            cost.InspectionKey = Converter.CastToInt(GetStateValue(SV_INSPKEY));
            cost.AssetType.AssetType = Converter.CastToInt(GetStateValue(SV_COMPTYPE));
            cost.InspectionType = Converter.CastToInt(GetStateValue(SV_INSPTYPEKEY));
            // As in the fleet method, SV_SOURCE must hold at least one non-blank character.
            char[] sv_source = GetStateValue(SV_SOURCE).ToString().Trim().ToCharArray();
            cost.Source = (AssetInspectionSource)sv_source[0];

            // The rate is chosen in the same order: a non-zero "persist" panel rate, then the
            // equipment type rate, then the loaded unit type rate.
            if (inspectionLaborCost.Rate != (decimal)0)
            {
                cost.Rate = inspectionLaborCost.Rate;
            }
            else if (cost.EquipmentType != null && cost.EquipmentType.Code.Length > 0 && !cost.EquipmentType.Code.Equals(" "))
            {
                cost.Rate = cost.EquipmentType.Rate;
            }
            else if (plantEquipment.AssetKey > 1)
            {
                cost.Rate = plantEquipment.UnitType.Rate;
            }

            // Total cost is rate times quantity used. A rate of 0 with any usage gives 0.
            cost.TotalCost = (decimal)((double)cost.Rate * cost.QuantityUsed);
            cost.DestinationBudgetKey = inspectionLaborCost.DestinationBudgetKey.BudgetNumberKey > 1 ? inspectionLaborCost.DestinationBudgetKey : null;
            cost.SourceBudgetKey = inspectionLaborCost.SourceBudgetKey.BudgetNumberKey > 1 ? inspectionLaborCost.SourceBudgetKey : null;

            result = cost.BeginTransaction("AddPEQCosts");
            if (result.IsSuccess)
            {
                result = cost.Add();
            }

            // Updatee registry usage stamp...
            if (result.IsSuccess && plantEquipment.AssetKey > 1 && plantEquipment.TotalUsage > 0)
            {
                if (CurrentUser.HasLicense(plantEquipment.SystemLicense))
                {
                    plantEquipment.TotalUsageSourceType = TotalUsageSourceType.Inspection;
                    plantEquipment.TotalUsageSource = cost.InspectionKey;
                    result = plantEquipment.Update(chargeStart);
                }
            }

            if (result.IsSuccess)
            {
                cost.CommitTransaction("AddPEQCosts");
            }
            else
            {
                cost.RollBackTransaction("AddPEQCosts");
            }

            return result;
        }
        #endregion

        //SM9.2 added labor usage costing history
        #region AddNewLaborUsage with date/time checks
        /// <summary>
        /// Add New Labor Usage when dates and time are ignored
        /// </summary>
        /// <param name="employeeID"></param>
        /// <param name="jobClassification"></param>
        /// <param name="hoursWorked"></param>
        /// <param name="comments"></param>
        private Result AddNewLaborUsage(string employeeID, string jobClassification, double hoursWorked, string comments)
        {

            // Date-free labor entry point. It reads the panel dates and times after
            // CheckChargeFields and hands them to the full overload.
            Result result = Result.Success;
            //retrieve the date and time fields
            IAssetInspectionLaborCost inspectionLaborDateCost = (IAssetInspectionLaborCost)CompList.GetByID("persist");
            IAssetInspectionLaborCost inspectionLaborTimeCost = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

            //Default the end date-time to the same as the start
            result = CheckChargeFields(true);
            // The overload's second check sees the end filled in and keeps DateChargeTo at "Yes".
            string dateChargeTo = (string)GetStateValue("DateChargeTo");

            if (result.IsSuccess)
            {
                result = AddNewLaborUsage(employeeID, jobClassification, hoursWorked, comments,
                   inspectionLaborDateCost.ChargeDateTime, inspectionLaborDateCost.ChargeDateTimeEnd, inspectionLaborTimeCost.ChargeDateTime, inspectionLaborTimeCost.ChargeDateTimeEnd);

            }
            // The DateChargeTo value captured before delegating decides whether the "persist" end
            // date is cleared.
            if (dateChargeTo == "No")
            {
                inspectionLaborDateCost.ChargeDateTimeEnd = DateTime.MinValue;
            }
            return result;
        }

        /// <summary>
        /// Add New Labor Usage when dates and time are given
        /// </summary>
        /// <param name="employeeID"></param>
        /// <param name="jobClassification"></param>
        /// <param name="hoursWorked"></param>
        /// <param name="comments"></param>
        /// <param name="ChargeDate"></param>
        /// <param name="ChargeDateEnd"></param>
        /// <param name="ChargeTime"></param>
        /// <param name="ChargeTimeEnd"></param>
        /// <returns></returns>
        private Result AddNewLaborUsage(string employeeID, string jobClassification, double hoursWorked, string comments,
            DateTime ChargeDate, DateTime ChargeDateEnd, DateTime ChargeTime, DateTime ChargeTimeEnd)
        {

            Result result = Result.Success;
            //Get the collection
            IAssetInspectionLaborCostCollection inspectionLaborColl = (IAssetInspectionLaborCostCollection)CompList.GetByID("LaborInspectionCostCollection");
            //Get the panel
            IAssetInspectionLaborCost panelDate = (IAssetInspectionLaborCost)CompList.GetByID("persist");
            IAssetInspectionLaborCost panelTime = (IAssetInspectionLaborCost)CompList.GetByID("persist2");
            // The valid flag, not the result alone, decides whether anything is added. An expired
            // or unknown employee sets it to false and shows an error box.
            bool valid = true;

            //Check whether the employee is expired or not.
            if (employeeID != "")
            {
                IEmployee employee = (IEmployee)NewComponent("Welririx.Resources.Employee");
                // The cast to object forces a reference null check, so no equality operator
                // declared on the interface's type is used.
                if ((object)employee != null)
                {
                    employee.EmployeeID = employeeID;
                    result = employee.LoadByID();
                    if (result.IsSuccess && !result.IsNoDataFound)
                    {
                        // An employee counts as expired only when an expiry date is set (differs
                        // from NullDefault.DateTimeDefault) and falls before the charge end. For
                        // example, an expiry of the 1st with a charge ending on the 5th is
                        // rejected.
                        if ((employee.ExpireDate != NullDefault.DateTimeDefault) && (employee.ExpireDate < ChargeDateEnd))
                        {
                            string errMessage = "ExpiredEmployee";
                            LoadLocalString(ref errMessage, errMessage, new string[] { employeeID });
                            OpenMessageBox(errMessage, Welririx.UI.Web.Controls.CmdShowMessageBox.MessageBoxType.Error);
                            valid = false;
                        }
                    }
                    else
                    {
                        // A failed load, or one that found no data, is reported as an invalid
                        // employee with the ID placed into the localized message.
                        string errMessage = "InvalidEmployee";
                        LoadLocalString(ref errMessage, errMessage, new string[] { employeeID });
                        OpenMessageBox(errMessage, Welririx.UI.Web.Controls.CmdShowMessageBox.MessageBoxType.Error);
                        valid = false;
                    }
                }
            }

            result += CheckChargeFields(true);

            // A failing charge-field check also blocks the add, and so does any failure left in
            // the result from the employee load.
            if (!result.IsSuccess)
            {
                valid = false;
            }

            if (valid)
            {
                //Populate resource parameters
                ResourceUsageParams laborParams = new ResourceUsageParams();
                laborParams.EmployeeID = employeeID;
                laborParams.JobClass = jobClassification;
                laborParams.Usage = hoursWorked;
                laborParams.Comments = comments;

                // All labor records for the range share one collection transaction. A failure in
                // any callback rolls back the whole batch.
                result += inspectionLaborColl.BeginTransaction(CostTransactionName);

                if (result.IsSuccess)
                {
                    // AddLaborUsageRecord builds each record. The hours worked ride along as
                    // Usage.
                    result += ResourceUsageUtils.ResourceUsageDateAndTimeCosting(ChargeDate, ChargeDateEnd, ChargeTime, ChargeTimeEnd,
                        laborParams, AddLaborUsageRecord, CurrentUser);
                }

                if (result.IsSuccess)
                {
                    result += inspectionLaborColl.CommitTransaction(CostTransactionName);
                    result += ReloadCostCollection(inspectionLaborColl);
                }
                else
                {
                    result += inspectionLaborColl.RollBackTransaction(CostTransactionName);
                }
            }

            // The date and time panel fields are cleared the same way as for equipment, and
            // regardless of outcome.
            if ((string)GetStateValue("DateChargeTo") == "No")
            {
                panelDate.ChargeDateTimeEnd = DateTime.MinValue;
            }
            if ((string)GetStateValue("TimeCharge") == "No")
            {
                panelTime.ChargeDateTime = DateTime.MinValue;
                panelTime.ChargeDateTimeEnd = DateTime.MinValue;
            }

            return result;
        }

        #endregion

        #region AddLaborUsageRecord
        /// <summary>
        /// Called by ResourceUsageUtils.ResourceUsageDateAndTimeCosting
        /// </summary>
        /// <param name="chargeStart"></param>
        /// <param name="chargeEnd"></param>
        /// <param name="days"></param>
        /// <param name="percentageHours"></param>
        /// <param name="laborParams"></param>
        /// <returns></returns>
        private Result AddLaborUsageRecord(DateTime chargeStart, DateTime chargeEnd, double days, double percentageHours, ResourceUsageParams laborParams)
        {

            Result result = Result.Success;

            // The "LaborInspectionCost" panel is the template for the copy. The "persist" panel
            // supplies the pay type, rate and budget keys.
            IAssetInspectionLaborCost panel = (IAssetInspectionLaborCost)CompList.GetByID("LaborInspectionCost");
            //Get the labor component to retrieve rate
            IAssetInspectionLaborCost topPanel = (IAssetInspectionLaborCost)CompList.GetByID("persist");
            IAssetInspectionLaborCost cost = (IAssetInspectionLaborCost)NewComponent("Welririx.AssetManagement.AssetInspectionLaborCost");
            cost.CopyFrom(panel);
            cost.Employee.EmployeeID = laborParams.EmployeeID;
            cost.JobClassification.Code = laborParams.JobClass;
            // Pay type and rate always come from the "persist" panel, with no fallback to the
            // employee or the job class.
            cost.PayType.Code = topPanel.PayType.Code;
            cost.InspectionKey = Converter.CastToInt(GetStateValue(SV_INSPKEY));
            cost.AssetType.AssetType = Converter.CastToInt(GetStateValue(SV_COMPTYPE));
            cost.InspectionType = Converter.CastToInt(GetStateValue(SV_INSPTYPEKEY));
            char[] sv_source = GetStateValue(SV_SOURCE).ToString().Trim().ToCharArray();
            // SV_SOURCE must be non-empty after trimming for the first-character cast.
            cost.Source = (AssetInspectionSource)sv_source[0];
            cost.Rate = topPanel.Rate;
            // Budget keys of 1 or less are stored as null, as in the equipment records.
            cost.DestinationBudgetKey = topPanel.DestinationBudgetKey.BudgetNumberKey > 1 ? topPanel.DestinationBudgetKey : null;
            cost.SourceBudgetKey = topPanel.SourceBudgetKey.BudgetNumberKey > 1 ? topPanel.SourceBudgetKey : null;
            cost.Comments = laborParams.Comments;

            result = cost.BeginTransaction("AddLaborCosts");
            if (result.IsSuccess)
            {
                // The charge window and hours are set only after the record's transaction opened
                // successfully.
                cost.ChargeDateTime = chargeStart;
                cost.ChargeDateTimeEnd = chargeEnd;
                //PMS 22126 - Update the Total Usage
                double usage = laborParams.Usage;
                // With a positive day count, CalculateHoursWorked turns the raw hours into this
                // record's share through its out parameter. Otherwise the raw hours are used as
                // given.
                if (days > 0)
                {
                    result += cost.CalculateHoursWorked(laborParams.Usage, days, percentageHours, out usage);
                }
                cost.HoursWorked = usage;
                // Add runs only if the hours calculation succeeded. A failure falls through to the
                // rollback below.
                if (result.IsSuccess)
                {
                    result += cost.Add();
                }
            }

            // The commit or rollback is chosen by the combined result, and its own return value is
            // ignored.
            if (result.IsSuccess)
            {
                cost.CommitTransaction("AddLaborCosts");
            }
            else
            {
                cost.RollBackTransaction("AddLaborCosts");
            }

            return result;
        }


        #endregion

        //SM9.2 added Professional usage costing history
        #region AddNewProfessionalUsage
        private Result AddNewProfessionalUsage(string contractorID, double workHours, string comments)
        {
            // Contractor costing. It has no date-free overload and no validity check, and reads
            // the charge window straight from the "persist" and "persist2" panels.
            Result result = Result.Success;

            //Get the collection
            IAssetInspectionContractorCostCollection inspectionContractorColl = (IAssetInspectionContractorCostCollection)CompList.GetByID("ContractorInspectionCostCollection");
            //Get the panel
            IAssetInspectionLaborCost panelDate = (IAssetInspectionLaborCost)CompList.GetByID("persist");
            IAssetInspectionLaborCost panelTime = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

            //Populate resource parameters
            ResourceUsageParams profParams = new ResourceUsageParams();
            // Only the contractor ID, work hours and comments are passed.
            // AddProfessionalUsageRecord receives them for each record.
            profParams.ContractorID = contractorID;
            profParams.Usage = workHours;
            profParams.Comments = comments;

            result += CheckChargeFields(true);

            if (result.IsSuccess)
            {
                result += inspectionContractorColl.BeginTransaction(CostTransactionName);

                if (result.IsSuccess)
                {
                    // The date pair comes from "persist" and the time pair from "persist2", in the
                    // start, end, start, end order the costing routine takes.
                    result += ResourceUsageUtils.ResourceUsageDateAndTimeCosting(panelDate.ChargeDateTime, panelDate.ChargeDateTimeEnd,
                        panelTime.ChargeDateTime, panelTime.ChargeDateTimeEnd, profParams, AddProfessionalUsageRecord, CurrentUser);
                }

                if (result.IsSuccess)
                {
                    result += inspectionContractorColl.CommitTransaction(CostTransactionName);
                    // The contractor grid is reloaded only when the batch committed.
                    result += ReloadCostCollection(inspectionContractorColl);
                }
                else
                {
                    result += inspectionContractorColl.RollBackTransaction(CostTransactionName);
                }
            }

            // The date and time fields are blanked as in the other entry points, whether or not
            // the batch succeeded.
            if ((string)GetStateValue("DateChargeTo") == "No")
            {
                panelDate.ChargeDateTimeEnd = DateTime.MinValue;
            }
            if ((string)GetStateValue("TimeCharge") == "No")
            {
                panelTime.ChargeDateTime = DateTime.MinValue;
                panelTime.ChargeDateTimeEnd = DateTime.MinValue;
            }

            return result;
        }
        #endregion
    }
}
