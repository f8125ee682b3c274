/*
 * Validates edited rows of the inspection cost grids before committing them, resets the cost entry
 * form for the chosen cost type, runs the job class and contractor lookup popups, and refreshes
 * the current usage boxes for fleet and plant equipment. UpdateGridRows picks a check by the
 * grid's ID, and fleet, plant and vehicle rows commit through their own RuleUpdate methods rather
 * than the base update. OnClear clears the cost components held in CompList, and
 * ClearBudgetNumbers resets the budget child applets and the keys on the "persist" component. Each
 * popup opener names the handler that receives the popup's result. The grid contractor popup also
 * saves the clicked control's ID in the "SV_SourceId" state value, which its close handler reads
 * back in a later request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using System.Xml.Xsl;
using Welririx.Utility;
using Welririx.Security.Authorization;
using Welririx.Core;

using Welririx.Core.Business;
using Welririx.Core.Uom;
using Welririx.Core.Validation;

using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

using Welririx.Search;

using Welririx.Resources;
using Welririx.Contract;
using Welririx.Communications;

// Application Specific usings
using Welririx.CRM;
using Welririx.Common;
using Welririx.Spatial;
using Welririx.AssetManagement.Portfolio;
using Welririx.AssetManagement.Fleet;
using Welririx.AssetManagement.Plant;
using Welririx.AssetManagement.Inventory;
using Welririx.AssetManagement.Tool;
using Welririx.WorkManagement;


namespace Welririx.AssetManagement
{
    public partial class INSPCostsAddApplet : VisualApplet
    {
        /// <summary>
        /// Re-implements UpdateGridRows Rule.
        /// </summary>
        protected override Welririx.Core.Result UpdateGridRows(GridState gs)
        {
            // Every check adds its result into res, and proceed is cleared by any failed field
            // check in the equipment, vehicle and labor branches so that the row is not committed.
            Welririx.Core.Result res = Welririx.Core.Result.Success;
            bool proceed = true;

            // The grid is chosen by a substring of its ID, and the first branch that matches wins.
            // Grids that match no branch go straight to the base update.
            if (gs.ID.Contains("gridProfessionalUsage"))
            {
                if (res.IsSuccess)
                {
                    // EditorKey holds the cost key of the row being edited. The stored contractor
                    // cost is loaded by that key so its rate and contract can be compared with the
                    // edited values.
                    int metricKey = Welririx.Core.Converter.CastToInt(gs.EditorKey);

                    IAssetInspectionContractorCost aicc = (IAssetInspectionContractorCost)NewComponent("Welririx.AssetManagement.AssetInspectionContractorCost");
                    aicc.CostKey = metricKey;
                    res += aicc.Load();

                    // Only a loaded cost whose contract key is above 1 goes through the rate
                    // check. Any other cost is committed once the load has succeeded and found
                    // data.
                    if (aicc.Contract.ContractKey > 1)
                    {
                        if (res.IsSuccess && !res.IsNoDataFound)
                        {
                            // An empty or non-numeric rate gets a validation message on the rate
                            // cell and the row is not updated.
                            decimal rate;
                            // Convert.ToString turns a null cell into an empty string, which fails
                            // to parse and so gets the "Required" message. For example, "12.50"
                            // parses to 12.50 and moves on to the comparison with the stored rate.
                            bool rateParsed = decimal.TryParse(Convert.ToString(gs.UpdatedRows[0].Cells["gcRate"].Value), out rate);
                            if (!rateParsed)
                            {
                                res += base.SetValidationMessage(gs.ID + "!gcRate", LoadLocalString("Required"));
                            }
                            else if (rate != aicc.Rate)
                            {
                                // A changed rate is accepted only on a variable-rate contract line
                                // item. For example, with a stored rate of 40 and an entered rate
                                // of 45 on a fixed line, the rate cell gets the NonVariableRate
                                // message and the row is not updated.
                                if (aicc.ContractRate.ContractLineItem.IsVariableRate)
                                {
                                    res += base.UpdateGridRows(gs);
                                }
                                else
                                {
                                    string errorMessage = "";

                                    // The localized text is loaded into errorMessage, and that
                                    // text is then attached to the rate cell as its validation
                                    // message.
                                    res += LoadLocalString(ref errorMessage, "NonVariableRate");

                                    res += base.SetValidationMessage(gs.ID + "!gcRate", errorMessage);
                                }
                            }
                            else
                            {
                                // An unchanged rate is committed as it is, even on a fixed-rate
                                // line item.
                                res += base.UpdateGridRows(gs);
                            }
                        }
                    }
                    else
                    {
                        // Costs without a contract above key 1 skip the rate check entirely.
                        if (res.IsSuccess && !res.IsNoDataFound)
                        {
                            res += base.UpdateGridRows(gs);
                        }
                    }

                    // A failure carrying this particular result code is moved onto the contractor
                    // cell. res is replaced by the result of setting that message, so the
                    // failure's description shows against the cell.
                    if (!res.IsSuccess && res.Code == 7034012)
                    {
                        res = base.SetValidationMessage(gs.ID + "!gcContractor", res.Description);
                    }
                }
            }
            else if (gs.ID.Contains("gridFleetEqUsage") || gs.ID.Contains("gridFleetEqTypeUsage"))
            {
                // One budget component checks both numbers. Its Code is set before each Load, so
                // the same instance looks up the destination number first and then the source
                // number.
                IBudgetNumber bn = (IBudgetNumber)NewComponent("Welririx.Resources.BudgetNumber");

                // All three values come from the first updated row. An empty string skips its
                // lookup, so blank budget or equipment cells are never flagged here.
                string destBudget = gs.UpdatedRows[0].Cells["gcDestBudgetNum"].Value.ToString();
                string sourceBudget = gs.UpdatedRows[0].Cells["gcSourceBudgetNum"].Value.ToString();
                string equipmentId = gs.UpdatedRows[0].Cells["gcEquipment"].Value.ToString();

                if (destBudget != "")
                {
                    bn.Code = destBudget;
                    res += bn.Load();
                    // A lookup that finds no budget puts a message on the destination cell and
                    // blocks the commit. The test reads the combined res, not only this one load's
                    // result.
                    if (res.IsSuccess && res.IsNoDataFound)
                    {
                        proceed = false;
                        string errorMessage = "";

                        res += LoadLocalString(ref errorMessage, "InvalidBudgetNumber");

                        res += base.SetValidationMessage(gs.ID + "!gcDestBudgetNum", errorMessage);
                    }
                }

                // The source number is checked even when the destination check failed, so both
                // cells can show a message at the same time.
                if (sourceBudget != "")
                {
                    bn.Code = sourceBudget;
                    res += bn.Load();
                    if (res.IsSuccess && res.IsNoDataFound)
                    {
                        proceed = false;
                        string errorMessage = "";

                        res += LoadLocalString(ref errorMessage, "InvalidBudgetNumber");

                        res += base.SetValidationMessage(gs.ID + "!gcSourceBudgetNum", errorMessage);
                    }
                }

                if (equipmentId != "")
                {
                    // The equipment is looked up by its entered ID, not by a key. A not-found
                    // result marks the equipment cell as invalid.
                    IFleetEquipment feq = (IFleetEquipment)NewComponent("Welririx.AssetManagement.Fleet.FleetEquipment");
                    feq.ID = equipmentId;
                    res += feq.LoadByID();

                    if (res.IsSuccess && res.IsNoDataFound)
                    {
                        proceed = false;
                        string errorMessage = "InvalidFleetEquipmentID";

                        // The resource key is the variable's own starting text, and the text left
                        // in errorMessage becomes the cell message.
                        LoadLocalString(ref errorMessage, errorMessage);

                        res += base.SetValidationMessage(gs.ID + "!gcEquipment", errorMessage);
                    }
                }

                // A fleet row is committed through RuleUpdateFleetEquipmentGrid, and only when
                // none of the three checks flagged a cell.
                if (proceed)
                {
                    res += RuleUpdateFleetEquipmentGrid();
                }
            }
            else if (gs.ID.Contains("gridPlantEqUsage") || gs.ID.Contains("gridPlantEqTypeUsage"))
            {
                // Runs the same budget and ID checks as the fleet branch, but resolves the
                // equipment ID against plant equipment.
                IBudgetNumber bn = (IBudgetNumber)NewComponent("Welririx.Resources.BudgetNumber");

                string destBudget = gs.UpdatedRows[0].Cells["gcDestBudgetNum"].Value.ToString();
                string sourceBudget = gs.UpdatedRows[0].Cells["gcSourceBudgetNum"].Value.ToString();
                string equipmentId = gs.UpdatedRows[0].Cells["gcEquipment"].Value.ToString();

                if (destBudget != "")
                {
                    bn.Code = destBudget;
                    res += bn.Load();
                    if (res.IsSuccess && res.IsNoDataFound)
                    {
                        proceed = false;
                        string errorMessage = "";

                        res += LoadLocalString(ref errorMessage, "InvalidBudgetNumber");

                        res += base.SetValidationMessage(gs.ID + "!gcDestBudgetNum", errorMessage);
                    }
                }

                if (sourceBudget != "")
                {
                    bn.Code = sourceBudget;
                    res += bn.Load();
                    if (res.IsSuccess && res.IsNoDataFound)
                    {
                        proceed = false;
                        string errorMessage = "";

                        res += LoadLocalString(ref errorMessage, "InvalidBudgetNumber");

                        res += base.SetValidationMessage(gs.ID + "!gcSourceBudgetNum", errorMessage);
                    }
                }

                if (equipmentId != "")
                {
                    IPlantEquipment fe = (IPlantEquipment)NewComponent("Welririx.AssetManagement.Plant.PlantEquipment");
                    fe.ID = equipmentId;
                    res += fe.LoadByID();
                    if (res.IsSuccess && res.IsNoDataFound)
                    {
                        proceed = false;
                        string errorMessage = "InvalidPlantEquipmentID";

                        LoadLocalString(ref errorMessage, errorMessage);

                        res += base.SetValidationMessage(gs.ID + "!gcEquipment", errorMessage);
                    }
                }

                if (proceed)
                {
                    // A plant row is committed through RuleUpdatePlantEquipmentGrid instead of the
                    // base update.
                    res += RuleUpdatePlantEquipmentGrid();
                }
            }
            else if (gs.ID.Contains("gridVehicleUsage") || gs.ID.Contains("gridVehicleTypeUsage"))
            {
                // Runs the same two budget checks, but takes the vehicle cell in place of the
                // equipment cell and looks it up as a vehicle.
                IBudgetNumber bn = (IBudgetNumber)NewComponent("Welririx.Resources.BudgetNumber");

                string destBudget = gs.UpdatedRows[0].Cells["gcDestBudgetNum"].Value.ToString();
                string sourceBudget = gs.UpdatedRows[0].Cells["gcSourceBudgetNum"].Value.ToString();
                string vehicleId = gs.UpdatedRows[0].Cells["gcVehicle"].Value.ToString();

                if (destBudget != "")
                {
                    bn.Code = destBudget;
                    res += bn.Load();
                    if (res.IsSuccess && res.IsNoDataFound)
                    {
                        proceed = false;
                        string errorMessage = "";

                        res += LoadLocalString(ref errorMessage, "InvalidBudgetNumber");

                        res += base.SetValidationMessage(gs.ID + "!gcDestBudgetNum", errorMessage);
                    }
                }

                if (sourceBudget != "")
                {
                    bn.Code = sourceBudget;
                    res += bn.Load();
                    if (res.IsSuccess && res.IsNoDataFound)
                    {
                        proceed = false;
                        string errorMessage = "";

                        res += LoadLocalString(ref errorMessage, "InvalidBudgetNumber");

                        res += base.SetValidationMessage(gs.ID + "!gcSourceBudgetNum", errorMessage);
                    }
                }

                if (vehicleId != "")
                {
                    IVehicle v = (IVehicle)NewComponent("Welririx.AssetManagement.Fleet.Vehicle");
                    v.ID = vehicleId;
                    res += v.LoadByID();

                    if (res.IsSuccess && res.IsNoDataFound)
                    {
                        proceed = false;
                        string errorMessage = "InvalidVehicleID";

                        LoadLocalString(ref errorMessage, errorMessage);

                        res += base.SetValidationMessage(gs.ID + "!gcVehicle", errorMessage);
                    }
                }

                if (proceed)
                {
                    // A vehicle row is committed through RuleUpdateVehicleGrid once every entered
                    // value has resolved.
                    res += RuleUpdateVehicleGrid();
                }
            }
            else if (gs.ID.Contains("gridLaborUsage") || gs.ID.Contains("gridJobClassUsage"))
            {
                // The labor and job class grids read every value from the first updated row. The
                // two charge dates are cast directly to DateTime.
                string empId = gs.UpdatedRows[0].Cells["gcEmployee"].Value.ToString();
                string jobClassCode = gs.UpdatedRows[0].Cells["gcJobClass"].Value.ToString();
                string payTypeCode = gs.UpdatedRows[0].Cells["gcPayType"].Value.ToString();
                double numHours = Converter.CastToDouble(gs.UpdatedRows[0].Cells["gcHoursWorked"].Value);
                DateTime chargeFromDate = (DateTime)gs.UpdatedRows[0].Cells["gcChargeFrom"].Value;
                DateTime chargeToDate = (DateTime)gs.UpdatedRows[0].Cells["gcChargeTo"].Value;

                // A row needs an employee or a job class. The pay type is checked only when one of
                // them is present, so a row missing both shows just the employee message.
                if (empId.Trim() == "" && jobClassCode.Trim() == "")
                {
                    proceed = false;
                    string desc = "EmpOrClassRequired";

                    desc = LoadLocalString(desc);

                    res += base.SetValidationMessage(gs.ID + "!gcEmployee", desc);
                }
                else
                {
                    if (payTypeCode.Trim() == "")
                    {
                        proceed = false;
                        string desc = "Required";

                        desc = LoadLocalString(desc);

                        res += base.SetValidationMessage(gs.ID + "!gcPayType", desc);
                    }
                }

                if (proceed)
                {
                    // Adding a day to the end date makes the span include both end dates. For
                    // example, a to date two days after the from date gives ts.Days of 3.
                    TimeSpan ts = chargeToDate.AddDays(1) - chargeFromDate;

                    DateTime[] chargedDays = null;

                    // GetDays fills chargedDays starting at chargeFromDate for ts.Days days, and
                    // the length of that array is the day count handed to the hours calculation.
                    res += DateUtils.GetDays(ref chargedDays, chargeFromDate, 0, ts.Days, false, true, true, CurrentUser);

                    double hoursWorked = numHours;

                    // The hours calculation runs only when both charge dates hold a value. A
                    // failed calculation stops the row from being committed.
                    if (!Component.IsEmptyValue(chargeFromDate) && !Component.IsEmptyValue(chargeToDate))
                    {
                        ILaborCost laborCost = (ILaborCost)NewComponent("Welririx.WorkManagement.LaborCost");
                        laborCost.JobClassification.Code = jobClassCode;
                        // The entered hours, the number of charged days and a factor of 1.0 go to
                        // the labor cost for the row's job class, and the result comes back in
                        // hoursWorked.
                        res += laborCost.CalculateHoursWorked(numHours, chargedDays.Length, 1.0, ref hoursWorked);
                        if (!res.IsSuccess)
                            proceed = false;
                    }
                }

                // A labor row that passes its checks is committed through the base update.
                if (proceed)
                    res += base.UpdateGridRows(gs);
            }
            else
            {
                // Any other grid goes to the base update without extra checks.
                res += base.UpdateGridRows(gs);
            }

            return res;
        }

        /// <summary>
        /// OnClear
        /// </summary>
        public Welririx.Core.Result OnClear()
        {
            Welririx.Core.Result res = Welririx.Core.Result.Success;

            // The cost type chosen in the drop-down decides which cost component is cleared. Every
            // case also clears the "persist" and "persist2" labor cost components and then resets
            // the budget numbers.
            string costType = (string)GetControlValue("DropDownBoxCostType");

            switch (costType)
            {
                case "Labor":
                    {
                        // Labor and LaborJobClass both clear the same labor cost component.
                        IAssetInspectionLaborCost aic = (IAssetInspectionLaborCost)CompList.GetByID("LaborInspectionCost");
                        IAssetInspectionLaborCost add = (IAssetInspectionLaborCost)CompList.GetByID("persist");
                        IAssetInspectionLaborCost add2 = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

                        aic.Clear();
                        add.Clear();
                        add2.Clear();

                        // The charge date is set after Clear, so today's date stays as the form's
                        // default charge date.
                        add.ChargeDateTime = ServerApplication.GetDateToday();

                        // Called after the components are cleared, because ClearBudgetNumbers
                        // zeroes the budget keys on the "persist" component.
                        ClearBudgetNumbers();

                        break;
                    }

                case "ServiceContract":
                    {
                        // ServiceContract and Professional share the contractor cost component.
                        IAssetInspectionContractorCost aic = (IAssetInspectionContractorCost)CompList.GetByID("ContractorInspectionCost");
                        IAssetInspectionLaborCost add = (IAssetInspectionLaborCost)CompList.GetByID("persist");
                        IAssetInspectionLaborCost add2 = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

                        aic.Clear();
                        add.Clear();
                        add2.Clear();

                        add.ChargeDateTime = ServerApplication.GetDateToday();

                        ClearBudgetNumbers();

                        break;
                    }

                case "ExtraItem":
                    {
                        IAssetInspectionExtraItemCost aic = (IAssetInspectionExtraItemCost)CompList.GetByID("ExtraItemInspectionCost");
                        IAssetInspectionLaborCost add = (IAssetInspectionLaborCost)CompList.GetByID("persist");
                        IAssetInspectionLaborCost add2 = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

                        aic.Clear();
                        add.Clear();
                        add2.Clear();

                        add.ChargeDateTime = ServerApplication.GetDateToday();

                        ClearBudgetNumbers();

                        break;
                    }

                case "FleetEquipment":
                    {
                        IAssetInspectionFleetEquipmentCost aic = (IAssetInspectionFleetEquipmentCost)CompList.GetByID("FleetEquipmentInspectionCost");
                        IAssetInspectionLaborCost add = (IAssetInspectionLaborCost)CompList.GetByID("persist");
                        IAssetInspectionLaborCost add2 = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

                        aic.Clear();
                        add.Clear();
                        add2.Clear();

                        add.ChargeDateTime = ServerApplication.GetDateToday();

                        ClearBudgetNumbers();

                        // A single fleet asset also clears the asset picker and resets its current
                        // usage box to 0. The FleetEquipmentType case does not touch either.
                        ClearAssetControl();
                        res += SetControlValueContaining("ebFEQCurrentUsage", 0);

                        break;
                    }

                case "FleetEquipmentType":
                    {
                        // Clears the same fleet component as FleetEquipment but leaves the asset
                        // control and the usage box unchanged.
                        IAssetInspectionFleetEquipmentCost aic = (IAssetInspectionFleetEquipmentCost)CompList.GetByID("FleetEquipmentInspectionCost");
                        IAssetInspectionLaborCost add = (IAssetInspectionLaborCost)CompList.GetByID("persist");
                        IAssetInspectionLaborCost add2 = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

                        aic.Clear();
                        add.Clear();
                        add2.Clear();

                        add.ChargeDateTime = ServerApplication.GetDateToday();

                        ClearBudgetNumbers();


                        break;
                    }

                case "LaborJobClass":
                    {
                        IAssetInspectionLaborCost aic = (IAssetInspectionLaborCost)CompList.GetByID("LaborInspectionCost");
                        IAssetInspectionLaborCost add = (IAssetInspectionLaborCost)CompList.GetByID("persist");
                        IAssetInspectionLaborCost add2 = (IAssetInspectionLaborCost)CompList.GetByID("persist2");


                        aic.Clear();
                        add.Clear();
                        add2.Clear();

                        add.ChargeDateTime = ServerApplication.GetDateToday();

                        ClearBudgetNumbers();

                        break;
                    }

                case "PlantEquipment":
                    {
                        IAssetInspectionPlantEquipmentCost aic = (IAssetInspectionPlantEquipmentCost)CompList.GetByID("PlantEquipmentInspectionCost");
                        IAssetInspectionLaborCost add = (IAssetInspectionLaborCost)CompList.GetByID("persist");
                        IAssetInspectionLaborCost add2 = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

                        aic.Clear();
                        add.Clear();
                        add2.Clear();

                        add.ChargeDateTime = ServerApplication.GetDateToday();

                        ClearBudgetNumbers();

                        // For a single plant asset, the asset picker is cleared and the plant
                        // usage box is reset to 0.
                        ClearAssetControl();
                        res += SetControlValueContaining("ebPEQCurrentUsage", 0);

                        break;
                    }

                case "PlantEquipmentType":
                    {
                        IAssetInspectionPlantEquipmentCost aic = (IAssetInspectionPlantEquipmentCost)CompList.GetByID("PlantEquipmentInspectionCost");
                        IAssetInspectionLaborCost add = (IAssetInspectionLaborCost)CompList.GetByID("persist");
                        IAssetInspectionLaborCost add2 = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

                        aic.Clear();
                        add.Clear();
                        add2.Clear();

                        add.ChargeDateTime = ServerApplication.GetDateToday();

                        ClearBudgetNumbers();

                        break;
                    }

                case "Professional":
                    {
                        IAssetInspectionContractorCost aic = (IAssetInspectionContractorCost)CompList.GetByID("ContractorInspectionCost");
                        IAssetInspectionLaborCost add = (IAssetInspectionLaborCost)CompList.GetByID("persist");
                        IAssetInspectionLaborCost add2 = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

                        aic.Clear();
                        add.Clear();
                        add2.Clear();

                        add.ChargeDateTime = ServerApplication.GetDateToday();

                        ClearBudgetNumbers();

                        break;
                    }

                case "Tool":
                    {
                        IAssetInspectionToolCost aic = (IAssetInspectionToolCost)CompList.GetByID("ToolInspectionCost");
                        IAssetInspectionLaborCost add = (IAssetInspectionLaborCost)CompList.GetByID("persist");
                        IAssetInspectionLaborCost add2 = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

                        aic.Clear();
                        add.Clear();
                        add2.Clear();

                        add.ChargeDateTime = ServerApplication.GetDateToday();

                        ClearBudgetNumbers();

                        break;
                    }

                case "Vehicle":
                    {
                        IAssetInspectionVehicleCost aic = (IAssetInspectionVehicleCost)CompList.GetByID("VehicleInspectionCost");
                        IAssetInspectionLaborCost add = (IAssetInspectionLaborCost)CompList.GetByID("persist");
                        IAssetInspectionLaborCost add2 = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

                        aic.Clear();
                        add.Clear();
                        add2.Clear();

                        add.ChargeDateTime = ServerApplication.GetDateToday();

                        ClearBudgetNumbers();

                        // For a single vehicle, the asset picker is cleared and the vehicle usage
                        // box is reset to 0.
                        ClearAssetControl();
                        res += SetControlValueContaining("ebVEHCurrentUsage", 0);

                        break;
                    }

                case "VehicleType":
                    {
                        // VehicleType clears the vehicle component only and keeps the asset
                        // control.
                        IAssetInspectionVehicleCost aic = (IAssetInspectionVehicleCost)CompList.GetByID("VehicleInspectionCost");
                        IAssetInspectionLaborCost add = (IAssetInspectionLaborCost)CompList.GetByID("persist");
                        IAssetInspectionLaborCost add2 = (IAssetInspectionLaborCost)CompList.GetByID("persist2");

                        aic.Clear();
                        add.Clear();
                        add2.Clear();

                        add.ChargeDateTime = ServerApplication.GetDateToday();

                        ClearBudgetNumbers();

                        break;
                    }
            }

            // A cost type that matches no case clears nothing and returns Success.
            return res;
        }

        /// <summary>
        /// ClearBudgetNumbers
        /// </summary>
        Welririx.Core.Result ClearBudgetNumbers()
        {
            // Clears every budget number child applet, then resets both budget keys on the
            // "persist" labor cost component.
            Welririx.Core.Result res = Welririx.Core.Result.Success;

            IAssetInspectionLaborCost add = (IAssetInspectionLaborCost)CompList.GetByID("persist");

            // The child applets are validated before the loop walks ChildDelegates.
            base.ValidateChildApplets();

            foreach (VisualDelegate vd in ChildDelegates)
            {
                // Children are matched by a substring of their applet ID, so every budget number
                // control on the form is cleared.
                if (vd.AppletID.Contains("Welririx.Resources.BudgetNumberControlApplet"))
                {
                    VisualApplet va;
                    // res is reassigned for each matching child, so the returned result reflects
                    // the last matching child only.
                    res = GetAppletInstance(out va, new VisualContext(null, Page, null, vd.AppletID, vd.Moniker, VContext.Data));
                    if (res.IsSuccess)
                        res += va.Execute("ClearBudgetNumber");
                }
            }

            // Both keys are set to 0 after the child controls are cleared, which leaves the
            // component with no destination or source budget.
            add.DestinationBudgetKey.BudgetNumberKey = 0;
            add.SourceBudgetKey.BudgetNumberKey = 0;

            return res;
        }

        /// <summary>
        /// OpenJobClassPopup
        /// </summary>
        public Welririx.Core.Result OpenJobClassPopup(params object[] parameters)
        {
            // With an employee entered, the popup lists that employee's job classes and returns
            // through ReturnFromJobClassPopup. With no employee entered, the generic system search
            // opens instead.
            string empId = GetControlValueContaining("editboxEmployee").ToString();

            if (empId.Length > 0)
                return CallChildApplet("Welririx.Resources.JobClassForEmployeePopupApplet", new EventDelegate(ReturnFromJobClassPopup), new object[] { empId });
            else
                return SystemPopupSearch();
        }

        /// <summary>
        /// ReturnFromJobClassPopup
        /// </summary>
        public Welririx.Core.Result ReturnFromJobClassPopup(params object[] parameters)
        {
            Welririx.Core.Result res = Welririx.Core.Result.Success;

            // Anything other than a GridState with a selected row leaves the job class box
            // unchanged and returns Success.
            if (parameters != null && parameters.Length > 0 && parameters[0] is GridState)
            {
                GridState children = (GridState)parameters[0];
                if (children.SelectedRows.Count > 0)
                {
                    // The code is taken from the first selected row's cell whose bind name ends
                    // with "Code".
                    string code = children.SelectedRows[0].Cells.GetByBindName(bindName => { return bindName.EndsWith("Code"); }).Value.ToString();

                    res += base.SetControlValueContaining("editboxJobClassification", code);
                }
            }

            return res;
        }

        /// <summary>
        /// OnContractorPopup
        /// </summary>
        public Welririx.Core.Result OnContractorPopup()
        {
            Welririx.Core.Result res = Welririx.Core.Result.Success;

            // The text already typed in the contractor box is passed to the lookup popup as its
            // argument. The popup's result comes back through OnContractorPopupClosed.
            string name = (string)GetControlValContaining("editboxContractor");

            res = CallChildApplet("Welririx.Resources.ContractorLookupApplet", new EventDelegate(OnContractorPopupClosed), name);

            return res;
        }

        /// <summary>
        /// OnContractorPopupClosed
        /// </summary>
        public Welririx.Core.Result OnContractorPopupClosed(params object[] val)
        {
            Welririx.Core.Result res = Welririx.Core.Result.Success;

            // The popup returns the chosen identity key as its first value. A key of -1 leaves the
            // contractor box unchanged.
            int identityKey = (int)val[0];

            if (identityKey != -1)
            {
                IContactIdentity ici = (IContactIdentity)NewComponent("Welririx.Resources.ContactIdentity");
                ici.IdentityKey = identityKey;
                ici.LoadByKey();

                // The contractor ID of the loaded identity is written into the contractor edit
                // box.
                SetControlValueContaining("editboxContractor", ici.ContractorId);
            }

            return res;
        }

        /// <summary>
        /// OnGridColumnContractorPopup
        /// </summary>
        public Welririx.Core.Result OnGridColumnContractorPopup()
        {
            Welririx.Core.Result res = Welririx.Core.Result.Success;

            // The clicked grid control's ID is saved in state because the close handler runs in a
            // later request and needs to know which control to fill.
            string controlID = base.VContext.SourceID;

            SaveStateValue("SV_SourceId", controlID);

            // This lookup opens with empty search text, unlike the form-level contractor popup.
            res = CallChildApplet("Welririx.Resources.ContractorLookupApplet", new EventDelegate(OnGridColumnContractorPopupClosed), "");

            return res;
        }

        /// <summary>
        /// OnGridColumnContractorPopupClosed
        /// </summary>
        public Welririx.Core.Result OnGridColumnContractorPopupClosed(params object[] val)
        {
            Welririx.Core.Result res = Welririx.Core.Result.Success;

            // A key of -1 means no contractor was chosen, and nothing is written.
            int identityKey = (int)val[0];

            if (identityKey != -1)
            {
                IContactIdentity ici = (IContactIdentity)NewComponent("Welririx.Resources.ContactIdentity");
                ici.IdentityKey = identityKey;
                ici.LoadByKey();
                if (res.IsSuccess && !res.IsNoDataFound)
                {
                    // If no source ID was saved, nothing is written even when a contractor was
                    // chosen.
                    object controlID = base.GetStateValue("SV_SourceId");

                    if (controlID != null)
                    {
                        // The contractor ID goes into the control whose ID was saved when the
                        // popup opened.
                        res += SetControlValueContaining((string)controlID, ici.ContractorId);
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// OnFEQChange
        /// </summary>
        public Welririx.Core.Result OnFEQChange(params object[] parameters)
        {
            Welririx.Core.Result res = Welririx.Core.Result.Success;

            // Shows the chosen fleet equipment's total usage in the usage box. When called with a
            // GridState it uses the grid's selected key, and otherwise it uses the ID typed into
            // the asset control.
            IFleetEquipment equip = (IFleetEquipment)NewComponent("Welririx.AssetManagement.Fleet.FleetEquipment");

            if (parameters != null && parameters.Length > 0 && parameters[0] is GridState)
            {
                GridState gridState = (GridState)parameters[0];

                // The selected key is cast to an int asset key, and the usage box is set only when
                // the load succeeds and finds data.
                equip.AssetKey = Converter.CastToInt(gridState.SelectedKey);
                res += equip.LoadByKey();

                if (res.IsSuccess && !res.IsNoDataFound)
                {
                    res += SetControlValueContaining("ebFEQCurrentUsage", equip.TotalUsage);
                }

            }
            else
            {
                // A null decorated name means the asset control's ID box is not on the form, and
                // nothing is done.
                string txtBoxEqpNameKey = GetDecoratedName("AssetControl_FEQ_SearchEdit_ebID");

                if (txtBoxEqpNameKey != null)
                {
                    string key = ((object)GetControlValueContaining("AssetControl_FEQ_SearchEdit_ebID")).ToString();
                    double totalUsage = 0;

                    // An empty ID shows a usage of 0. Any other ID is loaded by ID and shows that
                    // equipment's TotalUsage.
                    if (key.Length > 0)
                    {
                        equip.ID = key;
                        res += equip.LoadByID();
                        totalUsage = equip.TotalUsage;
                    }

                    res += SetControlValueContaining("ebFEQCurrentUsage", totalUsage);
                }
            }
            return res;
        }

        /// <summary>
        /// OnPEQChange
        /// </summary>
        public Welririx.Core.Result OnPEQChange(params object[] parameters)
        {
            Welririx.Core.Result res = Welririx.Core.Result.Success;

            // Follows the same two paths as OnFEQChange, but for plant equipment and the plant
            // usage box.
            IPlantEquipment equip = (IPlantEquipment)NewComponent("Welririx.AssetManagement.Plant.PlantEquipment");

            if (parameters != null && parameters.Length > 0 && parameters[0] is GridState)
            {
                GridState gridState = (GridState)parameters[0];

                equip.AssetKey = Converter.CastToInt(gridState.SelectedKey);
                res += equip.LoadByKey();

                if (res.IsSuccess && !res.IsNoDataFound)
                {
                    res += SetControlValueContaining("ebPEQCurrentUsage", equip.TotalUsage);
                }
            }
            else
            {
                string txtBoxEqpNameKey = GetDecoratedName("AssetControl_PEQ_SearchEdit_ebID");

                if (txtBoxEqpNameKey != null)
                {
                    string key = ((object)GetControlValueContaining("AssetControl_PEQ_SearchEdit_ebID")).ToString();
                    double totalUsage = 0;

                    // Clearing the plant ID resets the usage box to 0 rather than leaving the
                    // previous figure.
                    if (key.Length > 0)
                    {
                        equip.ID = key;
                        res += equip.LoadByID();
                        totalUsage = equip.TotalUsage;
                    }

                    res += SetControlValueContaining("ebPEQCurrentUsage", totalUsage);
                }
            }

            return res;
        }
    }
}
