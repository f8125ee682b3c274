/*
 * Adds usage cost rows of several kinds (labor, plant equipment, equipment type, professional,
 * tool, vehicle, vehicle type and contracted services) to an inspection, and re-prices an edited
 * contracted-service row in the grid. Each add rule takes its bound cost component from CompList,
 * runs ValidatePageControls and then ValidateChildApplets, and saves only when the combined result
 * succeeds with Information severity. It then calls the matching AddNew... method and refreshes
 * the named grid through UpdateCostsGrid. The equipment and vehicle rules first reload the asset
 * typed into the search box so that its ID and unit type code replace stale bound values. The
 * contracted-service paths scan the loaded ServiceContractRate collection for a rate whose
 * quantity range, date window, rate bounds and cost range all fit before anything is written.
 */
using System;
using System.Web;
using System.Web.UI;

using Welririx.AssetManagement;
using Welririx.AssetManagement.Fleet;
using Welririx.AssetManagement.Plant;
using Welririx.WorkAssets;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources;
using Welririx.Contract;
using Welririx.BatchProcessing ;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.BatchProcessing.UI.Web;
using Welririx.Security;

namespace Welririx.AssetManagement
{
	public partial class INSPCostsAddApplet : VisualApplet
	{

		/// <summary>
		/// Saves a labor row only when page and child validation pass and an employee or a job
		/// classification is present. Both values are trimmed, so whitespace-only input counts as
		/// blank.
		/// </summary>
		public Result RuleAddLaborUsage()
		{

			Result result = Result.Success;

			// The "LaborInspectionCost" component carries the values bound from the page; its
			// fields are passed straight to AddNewLaborUsage.
			IAssetInspectionLaborCost laborUsage =
				(IAssetInspectionLaborCost)CompList.GetByID("LaborInspectionCost");

			if (this.ValidatePageControls())
			{

				// validate the quantity used and compare it to the reading entered
				result += this.ValidateChildApplets ();
				// A successful result with any severity other than Information, such as a warning
				// from a child applet, also stops the save here.
				if (result.IsSuccess && result.Severity== ResultSeverity.Information)
				{
				
					// check if the employee and job classification have both not been entered
					if((laborUsage.Employee.EmployeeID.Trim() == "") &&
						(laborUsage.JobClassification.Code.Trim() == ""))
					{
						// employee or job class must be entered
						IAsset asset = ServerApplication.NewComponent( "Welririx.AssetManagement.Asset", CurrentUser ) as IAsset;
		
						// message starts as the resource key and LoadLocalString overwrites it by
						// ref with the localized text; the new Asset component is handed to the
						// lookup along with the key.
						string message = "EmpOrClassRequired" ;
				 
						result += ServerApplication.Strings.LoadLocalString(ref message, 
							asset, message );
					
						// No save follows this message, yet result only holds the validation and
						// string-load outcomes, so the caller can receive a success result even
						// though nothing was added.
						Page.AddCommand(new CmdSetPageLevelMsg("",message,false));	
					}
					else
					{
						
						// save the record to the database
						result = AddNewLaborUsage(laborUsage.Employee.EmployeeID, 
							laborUsage.JobClassification.Code, laborUsage.HoursWorked,
							laborUsage.Comments);
						
						// Update the grids
						if (result.IsSuccess)
						{
							// The grid is refreshed only after a successful save, so a failed
							// insert leaves the displayed rows unchanged.
							UpdateCostsGrid("gridLaborUsage");
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Adds a plant equipment usage row. If the ID typed in the equipment search box differs
		/// from the bound one, that equipment is loaded first so that its ID and unit type code are
		/// saved instead of the stale values.
		/// </summary>
		public Result RuleAddPlantEquipmentUsage()
		{

			Result result = Result.Success;

			IAssetInspectionPlantEquipmentCost plantEquipmentUsage =
				(IAssetInspectionPlantEquipmentCost) CompList.GetByID("PlantEquipmentInspectionCost");
			// The "persist" component is read as a labor cost only to supply HoursWorked for the
			// equipment row.
			IAssetInspectionLaborCost hoursUsed = (IAssetInspectionLaborCost)CompList.GetByID("persist");

			if (this.ValidatePageControls())
			{
				// validate the quantity used and compare it to the reading entered
				result += this.ValidateChildApplets ();
				if (result.IsSuccess && result.Severity== ResultSeverity.Information)
				{
					// validate the Plant Equipment
					string associatedControl = this.GetDecoratedName("AssetControl_PEQ_SearchEdit_ebID");
					if( associatedControl != null)		// because PlantEquipmentControl is a user control , during restore 
													    // the PlantEquipment control might not be loaded yet 
					{
                        // The search edit value is converted to text; an empty string skips the
                        // reload below and keeps the bound equipment ID.
                        string pEquip = GetControlValueContaining("AssetControl_PEQ_SearchEdit_ebID").ToString();

                        IPlantEquipment plant =
                            (IPlantEquipment)NewComponent("Welririx.AssetManagement.Plant.PlantEquipment");

						// try and get /verify the id if it has changed
						if (pEquip.Length > 0 && plant!=null && 
							plantEquipmentUsage.EquipmentUnit.ID != pEquip)
						{
							plant.ID=pEquip;
							// The load outcome is merged into result, so a failed lookup's
							// messages travel back to the caller.
							result += plant.LoadByID();
						   
							if (result.IsSuccess && !result.IsNoDataFound)
							{
								// Both ID and type code are copied from the loaded record, keeping
								// the unit and its type consistent in the saved row.
								plantEquipmentUsage.EquipmentUnit.ID = plant.ID;
								plantEquipmentUsage.EquipmentType.Code = plant.UnitType.Code;
							}
							else
							{
								// Returning here skips both the save and the grid refresh; a
								// no-data outcome can still report IsSuccess, so callers must
								// check IsNoDataFound as well.
								return result;
							}
						}
					}

					// save the record to the database
					result =  AddNewPlantEquipmentUsage(plantEquipmentUsage.EquipmentUnit.ID,
						plantEquipmentUsage.EquipmentType.Code, plantEquipmentUsage.Operator.EmployeeID, 
						plantEquipmentUsage.QuantityUsed,
						hoursUsed.HoursWorked, plantEquipmentUsage.Comments);
					
					// update the grid 
					if (result.IsSuccess)
					{
						UpdateCostsGrid( "gridPlantEqUsage");
					}
				}
			}

			return result;
		}


		/// <summary>
		/// Records usage by equipment type only: the unit ID is passed as an empty string and hours
		/// as 0, so no specific equipment or "persist" hours are involved.
		/// </summary>
		public Result RuleAddPlantEquipmentTypeUsage()
		{

			Result result = Result.Success;

			IAssetInspectionPlantEquipmentCost plantEquipmentUsage =
				(IAssetInspectionPlantEquipmentCost) CompList.GetByID("PlantEquipmentInspectionCost");
			

			if (this.ValidatePageControls())
			{
				// validate the quantity used and compare it to the reading entered
				result += this.ValidateChildApplets ();
				if (result.IsSuccess && result.Severity== ResultSeverity.Information)
				{
					
					// save the record to the database
					result =  AddNewPlantEquipmentUsage( "",
						plantEquipmentUsage.EquipmentType.Code, plantEquipmentUsage.Operator.EmployeeID, 
						plantEquipmentUsage.QuantityUsed,
						0, plantEquipmentUsage.Comments);
					
					// update the grid 
					if (result.IsSuccess)
					{
						UpdateCostsGrid( "gridPlantEqTypeUsage");
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Reads the contractor ID from the "editboxContractor" box and checks it before any page
		/// validation, so an unknown contractor gets a field message and the other validators never
		/// run.
		/// </summary>
		public Result RuleAddProfessionalUsage()
		{
			Result result = Result.Success;

			IAssetInspectionContractorCost professionalUsage =
				(IAssetInspectionContractorCost) CompList.GetByID("ContractorInspectionCost");

            professionalUsage.ContractorContact.ContractorId = this.GetControlValueContaining("editboxContractor").ToString();

            bool valid;
            // valid is false both when the lookup fails and when it finds no contractor.
            result += ValidateContractorID( professionalUsage.ContractorContact.ContractorId, out valid);

            if (!valid)
			{
				// The message is attached to the decorated contractor edit box, so it shows beside
				// that field rather than at page level.
				result += this.SetValidationMessage(this.GetDecoratedName( "editboxContractor" ), this.LoadLocalString( "InvalidContractor" ) );	
			}
			else if (this.ValidatePageControls())
			{
				// validate the quantity used and compare it to the reading entered
				result += this.ValidateChildApplets ();
				if (result.IsSuccess && result.Severity== ResultSeverity.Information)
				{
                    // Assigning rather than merging means the returned result reflects the save,
                    // not the earlier validation messages.
                    result = AddNewProfessionalUsage(professionalUsage.ContractorContact.ContractorId,
                        professionalUsage.Usage, professionalUsage.Comments);
                    if (result.IsSuccess)
                    {
                        // update the grid 
                        UpdateCostsGrid( "gridProfessionalUsage");
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Loads a contact identity by contractor ID. It sets valid to true only when the load
        /// succeeds and finds data, and returns the load result so callers can merge its messages.
        /// </summary>
        private Result ValidateContractorID(string contractorID, out bool valid)
        {
            Result result = Result.Success;

            // valid is cleared before the load so that every return path gives the out parameter a
            // defined value.
            valid = false;
            IContactIdentity contactIdentity = NewComponent<IContactIdentity>();
            contactIdentity.ContractorId = contractorID;
            result += contactIdentity.LoadByContractorId();
            if (result.IsSuccess && !result.IsNoDataFound)
            {
                valid = true;
            }

            return result;
        }

		/// <summary>
		/// Adds a tool usage row keyed by the tool code, with no asset lookup or hours involved.
		/// </summary>
		public Result RuleAddToolUsage()
		{
			Result result = Result.Success;

			IAssetInspectionToolCost toolUsage =
				(IAssetInspectionToolCost) CompList.GetByID("ToolInspectionCost");
			
			if (this.ValidatePageControls())
			{
				// validate the quantity used and compare it to the reading entered
				result += this.ValidateChildApplets ();
				if (result.IsSuccess && result.Severity== ResultSeverity.Information)
				{
					// save the record to the database
					result = AddNewToolUsage(toolUsage.Tool.Code,
						toolUsage.QuantityUsed, toolUsage.Comments);

					// update the grid 
					if (result.IsSuccess)
					{
						UpdateCostsGrid("gridToolUsage");
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Mirrors the plant equipment rule for vehicles. A changed vehicle ID typed in the search
		/// box is loaded so its ID and type code are saved, and hours come from the "persist"
		/// component.
		/// </summary>
		public Result RuleAddVehicleUsage()
		{

			Result result = Result.Success;

			IAssetInspectionVehicleCost vehicletUsage =
				(IAssetInspectionVehicleCost) CompList.GetByID("VehicleInspectionCost");
			IAssetInspectionLaborCost hoursUsed = (IAssetInspectionLaborCost)CompList.GetByID("persist");

			if (this.ValidatePageControls())
			{
				// validate the quantity used and compare it to the reading entered
				result += this.ValidateChildApplets ();
				if (result.IsSuccess && result.Severity== ResultSeverity.Information)
				{
					// validate the Vehicle
					string associatedControl = this.GetDecoratedName("AssetControl_VEH_SearchEdit_ebID");
					// This null check mirrors the equipment rule: the vehicle search control is a
					// user control and may not exist yet during restore, in which case the bound
					// vehicle values are used as they are.
					if( associatedControl != null) // because VehicleEquipmentControl is a user control , during restore 
												   // the VehicleEquipment control might not be loaded yet 
					{
                        string vehicle = GetControlValueContaining("AssetControl_VEH_SearchEdit_ebID").ToString();

						IVehicle veh =
							(IVehicle)NewComponent("Welririx.AssetManagement.Fleet.Vehicle");

						// try and get /verify the id if it has changed
						if (vehicle.Length > 0 && veh!=null && 
							vehicletUsage.Vehicle.ID != vehicle)
						{
							veh.ID=vehicle;
							result += veh.LoadByID();
						   
							if (result.IsSuccess && !result.IsNoDataFound)
							{
								vehicletUsage.Vehicle.ID = veh.ID;
								vehicletUsage.VehicleType.Code = veh.UnitType.Code;
							}
							else
							{
								// A failed or empty vehicle lookup returns at once, with no save
								// and no grid refresh.
								return result;
							}
						}
					}

					// save the record to the database
					result =  AddNewVehicleUsage(vehicletUsage.Vehicle.ID,
						vehicletUsage.VehicleType.Code, vehicletUsage.Operator.EmployeeID, 
						vehicletUsage.QuantityUsed,
						hoursUsed.HoursWorked, vehicletUsage.Comments);
					
					// update the grid 
					if (result.IsSuccess)
					{
						UpdateCostsGrid("gridVehicleUsage");
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Saves usage against a vehicle type alone: an empty vehicle ID and zero hours are passed.
		/// </summary>
		public Result RuleAddVehicleTypeUsage()
		{

			Result result = Result.Success;

			IAssetInspectionVehicleCost vehicletUsage =
				(IAssetInspectionVehicleCost) CompList.GetByID("VehicleInspectionCost");
			
	
			if (this.ValidatePageControls())
			{
				// validate the quantity used and compare it to the reading entered
				result += this.ValidateChildApplets ();
				if (result.IsSuccess && result.Severity== ResultSeverity.Information)
				{
					// save the record to the database
					result =  AddNewVehicleUsage("",
						vehicletUsage.VehicleType.Code, vehicletUsage.Operator.EmployeeID, 
						vehicletUsage.QuantityUsed,
						0, vehicletUsage.Comments);
					
					// update the grid 
					if (result.IsSuccess)
					{
						UpdateCostsGrid("gridVehicleTypeUsage");
					}
				}
			}

			return result;
		}

        /// <summary>
        /// Validates the contractor from "ebContractor", then loads the usage row's contract and
        /// the rates for that contract, line item and contractor. It saves only if the first rate
        /// that matches on quantity and dates also passes the rate-bound and cost checks. Each
        /// failure opens a localized message box instead of saving.
        /// </summary>
        public Result RuleAddContractedServicesUsage()
        {
            Result result = Result.Success;

            IAssetInspectionContractorCost contractorUsage =
                (IAssetInspectionContractorCost)CompList.GetByID("ContractorInspectionCost");

            contractorUsage.ContractorContact.ContractorId = this.GetControlValueContaining( "ebContractor" ).ToString();

            bool valid;
            result += ValidateContractorID(contractorUsage.ContractorContact.ContractorId, out valid);

            if (!valid)
            {
                result += this.SetValidationMessage(this.GetDecoratedName("ebContractor"), this.LoadLocalString("InvalidContractor"));
            }
            else if (this.ValidatePageControls())
            {
                // validate the quantity used and compare it to the reading entered
                result += this.ValidateChildApplets();
                if (result.IsSuccess && result.Severity == ResultSeverity.Information)
                {
                    IServiceContract contract = ServerApplication.NewComponent("Welririx.Contract.ServiceContract", this.CurrentUser) as IServiceContract;
                    IServiceContractRateCollection serviceContractRates = ServerApplication.NewComponent("Welririx.Contract.ServiceContractRateCollection", this.CurrentUser) as IServiceContractRateCollection;
                    // rateKey stays 0 unless a rate passes the cost check. lineItem defaults to 1,
                    // which the check below treats as "no line item".
                    int rateKey = 0;
                    int lineItem = 1;
                    // invalidContractorId works as the save flag. It starts true, is cleared when
                    // any rate is examined, is set again once a rate passes the date checks, and
                    // is cleared again on a rate or cost failure. Only a true value leads to the
                    // save and the grid refresh.
                    bool invalidContractorId = true;

                    contract.ContractID = contractorUsage.Contract.ContractID;
                    contract.LoadByID();

                    string noMatch = "";

                    // Keys of 0 or 1 for the contract, and below for the line item, count as
                    // missing, so the user gets the "NoRates" message.
                    if (contract != null && contract.ContractKey > 1)
                    {
                        lineItem = contractorUsage.ContractLineItem.ContractLineItemKey;
                        if (lineItem > 1)
                        {
                            serviceContractRates.Contract = contract.ContractKey;
                            serviceContractRates.ContractLineItem = lineItem;
                            // The contractor contact is reloaded to get the IdentityKey that
                            // serves as the third rate filter.
                            result += contractorUsage.ContractorContact.LoadByContractorId();
                            serviceContractRates.ContractorContact = contractorUsage.ContractorContact.IdentityKey;
                            result += serviceContractRates.Load();
                            if (serviceContractRates != null && serviceContractRates.Count > 0)
                            {
                                // With zero or negative usage the rate loop is skipped and the
                                // flag is still true, so the row is saved with rateKey 0 and no
                                // message.
                                if (contractorUsage.Usage > 0.0)
                                {
                                    bool foundMatchingQty = false;
                                    bool hasValidEffectiveDates = false;
                                    foreach (IServiceContractRate serviceContractRate in serviceContractRates)
                                    {
                                        invalidContractorId = false;
                                        // Both quantity bounds are inclusive: with minimum 1 and
                                        // maximum 10, a usage of 10 matches and 10.5 does not.
                                        if (serviceContractRate.ApprovedMinimumQuantity <= contractorUsage.Usage
                                            && serviceContractRate.ApprovedMaximumQuantity >= contractorUsage.Usage)
                                           // hierarchical qty check starts here
                                           {
                                               foundMatchingQty = true;
                                               // The "persist" component supplies the charge start
                                               // and end times and an optional override rate used
                                               // below.
                                               IAssetInspectionLaborCost hoursUsed = (IAssetInspectionLaborCost)CompList.GetByID("persist");
                                               // hierarchical date check starts here
                                               if (serviceContractRate.ExpireDate != NullDefault.DateTimeDefault)
                                               {              // I.Row ChargeDate<= ExpireDate
                                                   // Each date bound is tested only when it differs
                                                   // from the null default. ExpireDate is cut to its
                                                   // date while the charge time is not, so a charge
                                                   // after midnight on the expiry day fails here.
                                                   // continue moves to the next rate with
                                                   // foundMatchingQty still true.
                                                   if (!(serviceContractRate.ExpireDate.Date >= hoursUsed.ChargeDateTime)) 
                                                   { 
                                                       continue; 
                                                   }
                                               }

                                               if (serviceContractRate.EffectiveDate != NullDefault.DateTimeDefault)
                                               {              // I.Row ChargeDate>=EffectiveDate
                                                   if (!(serviceContractRate.EffectiveDate.Date <= hoursUsed.ChargeDateTime))
                                                   { 
                                                       continue; 
                                                   }
                                               }

                                               if (serviceContractRate.ExpireDate != NullDefault.DateTimeDefault)
                                               {              // I.Row ChargeDateEnd<= ExpireDate
                                                   if (!(serviceContractRate.ExpireDate.Date >= hoursUsed.ChargeDateTimeEnd)) 
                                                   { 
                                                       continue; 
                                                   }
                                               }

                                               // A blank charge end time (the null default) passes
                                               // the effective-date test for the end of the charge.
                                               if (serviceContractRate.EffectiveDate != NullDefault.DateTimeDefault)
                                               {              // I.Row ChargeDateEnd >= EffectiveDate ||  ChargeDateEnd = DateTimeDefault
                                                   if (!(serviceContractRate.EffectiveDate.Date <= hoursUsed.ChargeDateTimeEnd) &&  
                                                       (!(hoursUsed.ChargeDateTimeEnd == NullDefault.DateTimeDefault)))
                                                   { 
                                                       continue; 
                                                   }
                                               }

                                               // Reaching this point means this rate fits both
                                               // quantity and dates, so the "NoEffectiveRate"
                                               // message is no longer needed.
                                               hasValidEffectiveDates = true;
                                            // hierarchical date check ends here
                                            
                                            invalidContractorId = true;
                                            // check for variable rating
                                            bool variableRate = contractorUsage.ContractLineItem.IsVariableRate;
                                            // The contract rate is used unless the line item
                                            // allows variable rates and the "persist" rate is
                                            // nonzero. Example: contract rate 50, entered 60,
                                            // bounds 40 to 55 gives 60, which is out of range, so
                                            // "MinMaxRate" is shown and the save is abandoned.
                                            decimal rate = serviceContractRate.Rate;
                                            if (variableRate && hoursUsed != null)
                                            {
                                                if (hoursUsed.Rate != 0)
                                                {
                                                    rate = hoursUsed.Rate;
                                                }
                                                if (rate < contractorUsage.ContractLineItem.MinimumRate ||
                                                    rate > contractorUsage.ContractLineItem.MaximumRate)
                                                {
                                                    invalidContractorId = false;
                                                    string minMax = "MinMaxRate";
                                                    result += this.LoadLocalString(ref minMax, minMax);
                                                    result += this.OpenMessageBox(minMax);
                                                }
                                            }

                                            // A rate-bound failure ends the search; no later rate
                                            // is tried.
                                            if (!invalidContractorId)
                                            {
                                                break;
                                            }

                                            // check the costs
                                            if ((decimal)contractorUsage.Usage * rate >= serviceContractRate.ApprovedMinimumCost &&
                                                 (decimal)contractorUsage.Usage * rate <= serviceContractRate.ApprovedMaximumCost)
                                            {
                                                rateKey = serviceContractRate.RateKey;
                                                break;
                                            }
                                            else
                                            {
                                                // A cost outside the range clears the save flag and
                                                // shows "MinMaxApprovedCost".
                                                invalidContractorId = false;
                                                string minMax = "MinMaxApprovedCost";
                                                result +=
                                                    this.LoadLocalString(ref minMax, minMax);
                                                result +=
                                                    this.OpenMessageBox(minMax);
                                            }
                                            // Only the first rate that passes quantity and dates
                                            // is ever judged on cost; the loop stops here whatever
                                            // that outcome was.
                                            break;
                                        }
                                    }
                                    // The save uses the loaded contract key, the chosen line item
                                    // and the selected rate key, which is 0 when usage was not
                                    // positive.
                                    if (invalidContractorId)
                                    {
                                        // save the record to the database
                                        result += AddNewContractedServicesUsage(contract.ContractKey,
                                            contractorUsage.ContractorContact.ContractorId, lineItem, rateKey, contractorUsage.ContractLineItem.IsVariableRate,
                                            contractorUsage.Usage, contractorUsage.Comments);

                                    }
                                    else if (!foundMatchingQty)
                                    {
                                        // "MinMaxApprovedQty" is shown when no rate's quantity
                                        // range covered the usage. A rate or cost failure shows no
                                        // second message, because both flags are already true by
                                        // then.
                                        result += this.LoadLocalString(ref noMatch, "MinMaxApprovedQty");
                                        result += this.OpenMessageBox(noMatch);
                                    }
                                    else if (!hasValidEffectiveDates)
                                    {
                                        // Some rate matched on quantity, but every such rate was
                                        // skipped by the date checks.
                                        result += this.LoadLocalString(ref noMatch, "NoEffectiveRate");
                                        result += this.OpenMessageBox(noMatch);
                                    }
                                }
                            }
                            else
                            {
                                // Rates were loaded but none came back for this contract, line
                                // item and contractor.
                                result += this.LoadLocalString(ref noMatch, "NoRates");
                                result += this.OpenMessageBox(noMatch);
                            }
                        }
                        else
                        {
                            // A line item key of 1 or less is treated as having no rates.
                            result += this.LoadLocalString(ref noMatch, "NoRates");
                            result += this.OpenMessageBox(noMatch);
                        }
                    }
                    else
                    {
                        // A missing contract, or a contract key of 1 or less, is reported the same
                        // way as having no rates.
                        result += this.LoadLocalString(ref noMatch, "NoRates");
                        result += this.OpenMessageBox(noMatch);
                    }
                    // The non-short-circuit & evaluates both operands; the grid is refreshed only
                    // when the save path ran and the result stayed successful.
                    if (result.IsSuccess & invalidContractorId)
                    {
                        // update the grid 
                        UpdateCostsGrid("gridProfessionalUsage");
                    }
                }
            }

            return result;
        }

		/// <summary>
		/// Re-prices the first edited row of the professional usage grid. It loads the stored cost
		/// by key, applies the edited quantity, rate, dates, budgets and comments, and then looks
		/// for a matching contract rate. When one is found it updates the row in a transaction and
		/// reloads the grid data.
		/// </summary>
		public Result OnUpdateServiceContract()
		{

			Result result = Result.Success;

			string gridName = this.GetDecoratedName( "gridProfessionalUsage" );

			GridState grid = (GridState)(GetControlValueContaining(gridName));

			// Only UpdatedRows[0] is processed; any other edited rows in the same post are left as
			// they are.
			if (grid != null && grid.UpdatedRows.Count > 0)
			{
				IAssetInspectionContractorCost contractorUsage =
					(IAssetInspectionContractorCost)this.NewComponent( "Welririx.AssetManagement.AssetInspectionContractorCost" );
				// The stored record is found by the hidden gcCostKey cell, so the row's contract,
				// contractor and line item keys come from the database rather than from the grid.
				contractorUsage.CostKey = Converter.CastToInt(grid.UpdatedRows[0].Cells[ "gcCostKey" ].Value);
			   
				result += contractorUsage.LoadByKey();

				double qty = Converter.CastToDouble( grid.UpdatedRows[ 0 ].Cells[ "gcUsage" ].Value);
				decimal cost = Converter.ConvertToDecimal( grid.UpdatedRows[ 0 ].Cells[ "gcRate" ].Value);
				// DateTime.Parse reads the cell text with the current culture, and text it cannot
				// parse throws a FormatException.
				contractorUsage.ChargeDateTime = DateTime.Parse( grid.UpdatedRows[ 0 ].Cells[ "gcChargeFrom" ].Value.ToString() );
				contractorUsage.ChargeDateTimeEnd = DateTime.Parse(grid.UpdatedRows[ 0 ].Cells[ "gcChargeTo" ].Value.ToString());

                // A failed load of the cost record skips all re-pricing and returns the load
                // result.
                if (result.IsSuccess)
				{

					string destinationBudgetNum = grid.UpdatedRows[ 0 ].Cells[ "gcDestBudgetNum" ].Value.ToString();

					string sourceBudgetNum = grid.UpdatedRows[ 0 ].Cells[ "gcSourceBudgetNum" ].Value.ToString();

					contractorUsage.DestinationBudgetKey.Code = destinationBudgetNum;
					contractorUsage.SourceBudgetKey.Code = sourceBudgetNum;
					contractorUsage.Comments = grid.UpdatedRows[ 0 ].Cells[ "gcComments" ].Value.ToString();

 					IServiceContractRateCollection serviceContractRates = ServerApplication.NewComponent("Welririx.Contract.ServiceContractRateCollection", this.CurrentUser) as IServiceContractRateCollection;

					// The rate filters are the same three keys as in the add rule, here taken from
					// the loaded record.
					serviceContractRates.Contract = contractorUsage.Contract.ContractKey;
					serviceContractRates.ContractorContact = contractorUsage.ContractorContact.IdentityKey;
					serviceContractRates.ContractLineItem = contractorUsage.ContractLineItem.ContractLineItemKey;
					result += serviceContractRates.Load();

					if (serviceContractRates.Count > 0)
					{
						bool hasValidEffectiveDates = false;
						bool foundMatchingQty = false;
						// find a suitable rate
						foreach (IServiceContractRate serviceContractRate in serviceContractRates)
						{
							// foundMatchingPrice is reset for each rate and decides whether the
							// cost check and save are reached.
							bool foundMatchingPrice = false;
							if (serviceContractRate.ApprovedMinimumQuantity <= qty &&
								 serviceContractRate.ApprovedMaximumQuantity >= qty)
							{
								foundMatchingQty = true;
								// The edited quantity is copied to the record only after a rate's
								// quantity range accepts it.
								contractorUsage.Usage = qty;
								// hierarchical date check starts here
								if (serviceContractRate.ExpireDate != NullDefault.DateTimeDefault)
								{              // I.Row ChargeDate<= ExpireDate
									// These four date tests mirror those in the add rule, but they
									// use the charge dates edited in the grid row.
									if (!(serviceContractRate.ExpireDate.Date >= contractorUsage.ChargeDateTime))
									{
										continue;
									}
								}

								if (serviceContractRate.EffectiveDate != NullDefault.DateTimeDefault)
								{              // I.Row ChargeDate>=EffectiveDate
									if (!(serviceContractRate.EffectiveDate.Date <= contractorUsage.ChargeDateTime))
									{
										continue;
									}
								}

								if (serviceContractRate.ExpireDate != NullDefault.DateTimeDefault)
								{              // I.Row ChargeDateEnd<= ExpireDate
									if (!(serviceContractRate.ExpireDate.Date >= contractorUsage.ChargeDateTimeEnd))
									{
										continue;
									}
								}

								if (serviceContractRate.EffectiveDate != NullDefault.DateTimeDefault)
								{              // I.Row ChargeDateEnd >= EffectiveDate ||  ChargeDateEnd = DateTimeDefault
									if (!(serviceContractRate.EffectiveDate.Date <= contractorUsage.ChargeDateTimeEnd) &&
										(!(contractorUsage.ChargeDateTimeEnd == NullDefault.DateTimeDefault)))
									{
										continue;
									}
								}

								hasValidEffectiveDates = true;
								// hierarchical date check ends here
			
								foundMatchingPrice = true;

								// check for variable rating
								bool variableRate = contractorUsage.ContractLineItem.IsVariableRate;
								// For a variable rate, the grid rate must lie within the line
								// item's bounds and then becomes the record's rate. For a fixed
								// rate, it must equal the stored rate; example: stored 50 and grid
								// 50 passes, and the record then takes the contract rate.
								if (variableRate)
								{
									if (cost < contractorUsage.ContractLineItem.MinimumRate ||
										cost > contractorUsage.ContractLineItem.MaximumRate)
									{
										foundMatchingPrice = false;
										string minMax = this.LoadLocalString( "MinMaxRate" );

										// The "!gcRate" suffix attaches the message to the rate
										// cell of the grid.
										result += this.SetValidationMessage(gridName + "!gcRate", minMax);
									}
									else
									{
										contractorUsage.Rate = cost;
									}
								}
								else if (contractorUsage.Rate != cost)
								{
									string minMax = "NonVariableRate";
										minMax = this.LoadLocalString( minMax);

										result += this.SetValidationMessage(gridName + "!gcRate", minMax);
									foundMatchingPrice = false;
								}
								else
								{
									contractorUsage.Rate = serviceContractRate.Rate;
								}

								// A price failure ends the search without trying later rates.
								if (!foundMatchingPrice)
									{
										break;
									}

								// check the costs
								if ((decimal)contractorUsage.Usage * contractorUsage.Rate >= serviceContractRate.ApprovedMinimumCost
									&& (decimal)contractorUsage.Usage * contractorUsage.Rate <= serviceContractRate.ApprovedMaximumCost)
								{				
									// Update runs only inside the named transaction; if the
									// transaction cannot begin, the loop exits with nothing
									// written.
									result += contractorUsage.BeginTransaction("UpdateSVCCNTCost");
									if (!result.IsSuccess)
										break;

									result += contractorUsage.Update();
									if (result.IsSuccess)
									{
										result += contractorUsage.CommitTransaction("UpdateSVCCNTCost");
										// After commit the grid's collection is reloaded, filtered
										// by the source, asset type and inspection key held in
										// state, so the grid shows the stored values; Refresh and
										// AcceptEdits then clear the pending edit.
										if (grid.DataSource != null && grid.DataSource is IAssetInspectionContractorCostCollection)
										{
											DBOperativeCollection coll = new DBOperativeCollection();
											coll.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionContractorCost.Source", ComparisonOperator.Equal, this.GetStateValue(INSPCostsAddApplet.SV_SOURCE)));
											coll.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionContractorCost.AssetType", ComparisonOperator.Equal, this.GetStateValue(INSPCostsAddApplet.SV_COMPTYPE)));
											coll.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionContractorCost.InspectionKey", ComparisonOperator.Equal, this.GetStateValue(INSPCostsAddApplet.SV_INSPKEY)));
											result += ((IAssetInspectionContractorCostCollection)grid.DataSource).Load(coll);
										}
										result += grid.Refresh(true);
										result += grid.AcceptEdits();
										break;
									}
									else
									{
										// A failed update rolls back the same named transaction
										// and stops the search.
										result += contractorUsage.RollBackTransaction("UpdateSVCCNTCost");
										break;
									}
								}
								else
								{
									// A cost outside the approved range opens a message box and
									// leaves the record unsaved.
									string minMax = this.LoadLocalString("MinMaxApprovedCost");
									result += this.OpenMessageBox(minMax);
									break;
								}
							}
						}

						// The quantity message is attached to the usage cell of the grid, while
						// the missing-date message opens a message box.
						if (!foundMatchingQty)
						{
										string minMax = this.LoadLocalString("MinMaxApprovedQty");
										result += this.SetValidationMessage(gridName + "!gcUsage", minMax);
						}
						else if (!hasValidEffectiveDates)
						{
									string minMax = this.LoadLocalString("NoEffectiveRate");
									result += this.OpenMessageBox(minMax);
						}
					}
					else
					{
						// "NoRatesEdit" is shown when no rates exist for the stored contract,
						// contractor and line item.
						string minMax = this.LoadLocalString("NoRatesEdit");
						result += this.OpenMessageBox(minMax);
					}
				}
			}

			return result;
		}


	}
}
