/*
 * Handles the cost-entry rules of an inspection cost applet. These rules edit rows of the plant
 * and fleet equipment usage grids, pick a fleet asset through a lookup dialog, switch the detail
 * view for the chosen cost type, delete a cost from the combined resource grid, and add extra
 * item, fleet equipment and job class usage. The methods share state through components fetched
 * from CompList by ID. One of these is the "persist" labor cost, whose hours the asset picker
 * fills and the dropdown rule resets. Grid saves and deletes wrap each component change in a named
 * transaction that is committed on success and rolled back when the change fails. The add rules
 * act only after page and child applet validation; they then call an add helper and refresh the
 * matching grid.
 */
using Welririx.AssetManagement.AssetAssociation;
using Welririx.AssetManagement.Fleet;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Constants;
using Welririx.Core.Criteria;
using Welririx.Core.Data;
using Welririx.Core.User;
using Welririx.Resources;
using Welririx.UI.Web;
using Welririx.UI.Web.Criteria;
using Welririx.UI.Web.Events;
using System;
using System.Data;
using System.Web.UI;

namespace Welririx.AssetManagement
{
    /// <summary>
    /// Rules for INSPCostsAdd Applet
    /// </summary>
    public partial class INSPCostsAddApplet : VisualApplet
    {
		/// <summary>
		/// Rule to update plant equipment grid
		/// </summary>
		public Result RuleUpdatePlantEquipmentGrid(params object[] info)
		{
			// Stays Success when neither grid can be found, so a missing grid is not reported as
			// an error.
			Result ret = Result.Success;
		
			// Both names are resolved, but the usage grid wins whenever its name resolves; the
			// type usage grid is read only when the first lookup returns null.
			string gpuUniqueID = GetDecoratedName("gridPlantEqUsage");
			string gptUniqueID = GetDecoratedName("gridPlantEqTypeUsage");
			Welririx.UI.Web.Controls.GridState grid = null;
			
			if (gpuUniqueID != null)
			{
				grid = (Welririx.UI.Web.Controls.GridState)GetControlValue(gpuUniqueID);
			}
			else if (gptUniqueID != null)
			{
				grid = (Welririx.UI.Web.Controls.GridState)GetControlValue(gptUniqueID);
			}

			IAssetInspectionPlantEquipmentCostCollection costs;
			IAssetInspectionPlantEquipmentCost cost;

			if (grid != null)
			{
				// The collection is the one already held in CompList, so a match found in it is
				// edited in place rather than reloaded.
				costs = (IAssetInspectionPlantEquipmentCostCollection)CompList.GetByID("PlantEquipmentInspectionCostCollection");
				// This new component is used only when FindByKey finds nothing and leaves comp
				// null.
				cost = (IAssetInspectionPlantEquipmentCost)NewComponent("Welririx.AssetManagement.AssetInspectionPlantEquipmentCost");
				int key = 1;
				
				IComponent comp = null;
				int index = 0;

				// set key for updating later
				key = (int)grid.UpdatedRows[0].Cells["gcCostKey"].Value;
				// On a match, comp receives the component and index receives its position; the
				// index is not used afterwards.
				ret = costs.FindByKey(key, ref comp, ref index);

				if ((comp != null))
				{
					cost = (IAssetInspectionPlantEquipmentCost)comp;
				}

				if (ret.IsSuccess && cost != null)
				{
					if (ret.IsSuccess)
					{
						// Each cast below needs the cell to hold exactly that type: double for
						// usage, DateTime for both charge dates, string for the code and comments.
						cost.QuantityUsed = (double)grid.UpdatedRows[0].Cells["gcUsage"].Value;
						cost.EquipmentType.Code = (string)grid.UpdatedRows[0].Cells["gcEquipmentType"].Value;
						cost.ChargeDateTime = (DateTime)grid.UpdatedRows[0].Cells["gcChargeFrom"].Value;
						cost.ChargeDateTimeEnd = (DateTime)grid.UpdatedRows[0].Cells["gcChargeTo"].Value;
						cost.Comments = (string)grid.UpdatedRows[0].Cells["gcComments"].Value;
						// Each budget number is a fresh component that is given only its code,
						// then loaded so the cost refers to the full record rather than a bare
						// code. The cell value goes through ToString, so it need not be a string,
						// but it must not be null.
						cost.SourceBudgetKey = (IBudgetNumber)NewComponent("Welririx.Resources.BudgetNumber");
						cost.SourceBudgetKey.Code = grid.UpdatedRows[0].Cells["gcSourceBudgetNum"].Value.ToString();
						cost.SourceBudgetKey.Load();
						cost.DestinationBudgetKey = (IBudgetNumber)NewComponent("Welririx.Resources.BudgetNumber");
						cost.DestinationBudgetKey.Code = grid.UpdatedRows[0].Cells["gcDestBudgetNum"].Value.ToString();
						cost.DestinationBudgetKey.Load();
						// An empty string or a single space in the equipment cell means no
						// specific unit was chosen. In that case AssetKey is set to 1 and nothing
						// is loaded; otherwise the unit key comes from the hidden gcCompKey cell
						// and is loaded.
						if (((string)grid.UpdatedRows[0].Cells["gcEquipment"].Value).Equals("") || grid.UpdatedRows[0].Cells["gcEquipment"].Value.Equals(" "))
						{
							cost.EquipmentUnit.AssetKey = 1;
						}
						else
						{
							cost.EquipmentUnit.AssetKey = (int)grid.UpdatedRows[0].Cells["gcCompKey"].Value;
							// A failed unit load leaves ret failed, which skips the transaction
							// steps below and leads straight to the rollback branch.
							ret = cost.EquipmentUnit.LoadByKey();
						}
						// Rate is found by scanning the columns instead of by indexing, so a grid
						// without a gcRate column leaves the existing rate unchanged. If one
						// exists, the cell must hold a boxed decimal.
						foreach (Welririx.UI.Web.Controls.GridState.GridCell cell in grid.UpdatedRows[0].Cells)
						{
							if (cell.Column.ID.Equals("gcRate"))
							{
								cost.Rate = (decimal)cell.Value;
							}
						}
					}

					if (ret.IsSuccess)
					{
						// The transaction name must match the commit and rollback calls below,
						// which use the same "UpdateCosts" string.
						ret = cost.BeginTransaction("UpdateCosts");
					}
					if (ret.IsSuccess)
					{
						// Update and Load results are combined with +=, so a failed reload also
						// fails the whole save. The grid is refreshed before commit so it shows
						// the reloaded values.
						ret = cost.Update();
						ret += cost.Load();
						grid.Refresh(true);
					}
					// The rollback branch runs for a failure from any earlier step, whether
					// FindByKey, the unit load, BeginTransaction, Update or Load.
					if (ret.IsSuccess)
					{
						ret = cost.CommitTransaction("UpdateCosts");
					}
					else
					{
						cost.RollBackTransaction("UpdateCosts");
					}
				}
			}
			
			return ret;
		}
		
		/// <summary>
		/// Rule to popup asset picker dialog for Fleet EQ
		/// </summary>
		public Result EventAssetPopupFleetEQ()
		{
		    // An empty operative collection means the lookup opens without any ID filter.
		    DBOperativeCollection operativeCollection = new DBOperativeCollection();

		    // The value is read from whichever control raised the event, so the same handler can
		    // serve any asset field that is wired to it.
		    string AssetId = (string)GetControlValue(VContext.SourceID);

		    if (AssetId != null && AssetId.Length > 0)
		    {
		        // Filters the lookup to an asset whose ID equals the text already typed. For
		        // example, a field holding an asset ID narrows the dialog to that one asset.
		        operativeCollection.Add(new IDOperativeByCommonID("AssetManagement", "Asset.ID", ComparisonOperator.Equals, AssetId));
		    }

		    // The child applet is limited to fleet equipment assets. When it closes, its result is
		    // passed to OnAssocPopupCloseFleetEQ through the event delegate.
		    return CallChildApplet("Welririx.AssetManagement.AssetControlLookupApplet", 
		                    new EventDelegate(OnAssocPopupCloseFleetEQ), 
		                    operativeCollection, AssetTypes.FleetEquipment, 
		                    PagePath + "/AssetControl/AssetControlLookup_SingleField.ascx", "Fleet Equipment");

		}
		
		/// <summary>
		/// Rule to handle return value from asset picker dialog
		/// </summary>
		public Result OnAssocPopupCloseFleetEQ(params object[] keys)
		{
			Result ret = Result.Success;
			
			// The "persist" labor cost receives the hours shown for the picked unit;
			// RuleAddFleetEquipmentUsage later reads those hours.
			IAssetInspectionLaborCost laborCost = (IAssetInspectionLaborCost)CompList.GetByID("persist");
			
			// Only a GridState result from the lookup is handled; any other return, such as an
			// empty array, leaves everything unchanged and returns Success.
			if (keys.Length > 0 && keys[0] is Welririx.UI.Web.Controls.GridState)
			{
				Welririx.UI.Web.Controls.GridState gridState = (Welririx.UI.Web.Controls.GridState)keys[0];
				
				IAssetInspectionFleetEquipmentCost femCost = (IAssetInspectionFleetEquipmentCost)CompList.GetByID("FleetEquipmentInspectionCost");
				if (femCost != null)
				{
					// The selected key may arrive boxed as an int or as a numeric string. For
					// example, "42" gives AssetKey 42. Any other type leaves AssetKey unchanged.
					if (gridState.SelectedKey is int)
					{
						femCost.EquipmentUnit.AssetKey = (int)gridState.SelectedKey;
					}
					else if (gridState.SelectedKey is string)
					{
						femCost.EquipmentUnit.AssetKey = int.Parse(gridState.SelectedKey.ToString());
					}
					
					// Hours worked are taken from the unit's total usage through its detail
					// component, cast to IFleetEquipment.
					laborCost.HoursWorked = ((IFleetEquipment)femCost.EquipmentUnit.Detail).TotalUsage;
					((IComponentCode)femCost.EquipmentType).Code = femCost.EquipmentUnit.UnitType;
					ret = femCost.EquipmentType.LoadByKey();
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Rule to update fleet equipment grid
		/// </summary>
		public Result RuleUpdateFleetEquipmentGrid(params object[] info)
		{
			// Mirrors RuleUpdatePlantEquipmentGrid, but uses the fleet grids, the fleet cost
			// collection and the fleet cost component.
			Result ret = Result.Success;
		
			string gpuUniqueID = GetDecoratedName("gridFleetEqUsage");
			string gptUniqueID = GetDecoratedName("gridFleetEqTypeUsage");
			Welririx.UI.Web.Controls.GridState grid = null;
			
			if (gpuUniqueID != null)
			{
				grid = (Welririx.UI.Web.Controls.GridState)GetControlValue(gpuUniqueID);
			}
			else if (gptUniqueID != null)
			{
				grid = (Welririx.UI.Web.Controls.GridState)GetControlValue(gptUniqueID);
			}

			IAssetInspectionFleetEquipmentCostCollection costs;
			IAssetInspectionFleetEquipmentCost cost;

			if (grid != null)
			{
				costs = (IAssetInspectionFleetEquipmentCostCollection)CompList.GetByID("FleetEquipmentInspectionCostCollection");
				cost = (IAssetInspectionFleetEquipmentCost)NewComponent("Welririx.AssetManagement.AssetInspectionFleetEquipmentCost");
				int key = 1;
				
				IComponent comp = null;
				int index = 0;

				// set key for updating later
				key = (int)grid.UpdatedRows[0].Cells["gcCostKey"].Value;
				// When the key matches no cost in the fleet collection, the newly created fleet
				// cost below is the one that is filled and saved.
				ret = costs.FindByKey(key, ref comp, ref index);

				if ((comp != null))
				{
					cost = (IAssetInspectionFleetEquipmentCost)comp;
				}

				if (ret.IsSuccess && cost != null)
				{
					if (ret.IsSuccess)
					{
						cost.QuantityUsed = (double)grid.UpdatedRows[0].Cells["gcUsage"].Value;
						cost.EquipmentType.Code = (string)grid.UpdatedRows[0].Cells["gcEquipmentType"].Value;
						cost.ChargeDateTime = (DateTime)grid.UpdatedRows[0].Cells["gcChargeFrom"].Value;
						cost.ChargeDateTimeEnd = (DateTime)grid.UpdatedRows[0].Cells["gcChargeTo"].Value;
						cost.Comments = (string)grid.UpdatedRows[0].Cells["gcComments"].Value;
						cost.SourceBudgetKey = (IBudgetNumber)NewComponent("Welririx.Resources.BudgetNumber");
						cost.SourceBudgetKey.Code = grid.UpdatedRows[0].Cells["gcSourceBudgetNum"].Value.ToString();
						cost.SourceBudgetKey.Load();
						cost.DestinationBudgetKey = (IBudgetNumber)NewComponent("Welririx.Resources.BudgetNumber");
						cost.DestinationBudgetKey.Code = grid.UpdatedRows[0].Cells["gcDestBudgetNum"].Value.ToString();
						cost.DestinationBudgetKey.Load();
						// As in the plant grid rule, an empty or single-space equipment cell gives
						// AssetKey 1 with no load, while any other value loads the unit from
						// gcCompKey.
						if (((string)grid.UpdatedRows[0].Cells["gcEquipment"].Value).Equals("") || grid.UpdatedRows[0].Cells["gcEquipment"].Value.Equals(" "))
						{
							cost.EquipmentUnit.AssetKey = 1;
						}
						else
						{
							cost.EquipmentUnit.AssetKey = (int)grid.UpdatedRows[0].Cells["gcCompKey"].Value;
							ret = cost.EquipmentUnit.LoadByKey();
						}
						foreach (Welririx.UI.Web.Controls.GridState.GridCell cell in grid.UpdatedRows[0].Cells)
						{
							if (cell.Column.ID.Equals("gcRate"))
							{
								cost.Rate = (decimal)cell.Value;
							}
						}
					}

					if (ret.IsSuccess)
					{
						// Uses the same "UpdateCosts" transaction name as the plant grid rule,
						// paired with the commit and rollback below.
						ret = cost.BeginTransaction("UpdateCosts");
					}
					if (ret.IsSuccess)
					{
						ret = cost.Update();
						ret += cost.Load();
						grid.Refresh(true);
					}
					if (ret.IsSuccess)
					{
						ret = cost.CommitTransaction("UpdateCosts");
					}
					else
					{
						cost.RollBackTransaction("UpdateCosts");
					}
				}
			}
			
			return ret;
		}
		
		/// <summary>
		/// Rule to manage what to do when a dropdown item is selected
		/// </summary>
		public Result RuleDropdownSelect(params object[] keys)
		{
			
			Result ret = Result.Success;
			
			// Rate and hours on the shared "persist" labor cost are zeroed first, so values picked
			// for one cost type do not carry over to the next.
			IAssetInspectionLaborCost laborCost = (IAssetInspectionLaborCost)CompList.GetByID("persist");
			
			laborCost.Rate = 0;
			laborCost.HoursWorked = 0;
			
			object o = GetControlValue("DropDownBoxCostType");

			// Whatever the dropdown holds, including null, is passed on unchanged; SwapDetailsPage
			// decides which view to show.
			ret = SwapDetailsPage(o);
			return ret;
		}
		
		/// <summary>
		/// Loads the detail control for the chosen cost type into UserControlContainer1 and sets
		/// the Add and AddAll buttons from the user's access for that type. A null value or an
		/// unknown string matches no case. In that case no view is swapped, AddAll stays hidden and
		/// Add is disabled.
		/// </summary>
		private Result SwapDetailsPage(object o)
		{
			Result ret = Result.Success;
			
			// Both flags start false, and each case sets them. Only the UsageGroup case can make
			// the AddAll button visible.
			bool serviceContractVisible = false;
			bool accessAdd = false;

			// May be null when no contractor cost is held in CompList, which is why the cases
			// below test it before calling Clear.
			IAssetInspectionContractorCost contractCost = (IAssetInspectionContractorCost)CompList.GetByID("ContractorInspectionCost");
	
			switch ((string)o)
			{
				case "ServiceContract":
				{
					SwapView("UserControlContainer1", PagePath + "/INSPCostNewContractedServices.ascx");
					
					if(contractCost != null)
					{
						// The contractor cost is cleared for both the service contract and
						// professional views, so neither view starts with the other's entries.
						contractCost.Clear();
					}

					// Each cost type checks its own access right number, and the result controls
					// only whether the Add button is enabled.
					accessAdd = CurrentUser.HasAccess(41698);
					break;
				}
				case "Labor":
				{
					SwapView("UserControlContainer1", PagePath + "/INSPCostNewLabor.ascx");
					accessAdd = CurrentUser.HasAccess(41686);
					break;
				}
				case "LaborJobClass":
				{
					SwapView("UserControlContainer1", PagePath + "/INSPCostNewJobClass.ascx");
					accessAdd = CurrentUser.HasAccess(41683);
					break;
				}
				case "Professional":
				{
					SwapView("UserControlContainer1", PagePath + "/INSPCostNewProfessional.ascx");
					
					if(contractCost != null)
					{
						contractCost.Clear();
					}

					accessAdd = CurrentUser.HasAccess(41695);
					break;
				}
				case "FleetEquipment":
				{
					SwapView("UserControlContainer1", PagePath + "/INSPCostNewFleetEquipment.ascx");
					accessAdd = CurrentUser.HasAccess(41663);
					break;
				}
				case "FleetEquipmentType":
				{
					SwapView("UserControlContainer1", PagePath + "/INSPCostNewFleetEquipmentType.ascx");
					accessAdd = CurrentUser.HasAccess(41670);
					break;
				}
				case "PlantEquipment":
				{
					SwapView("UserControlContainer1", PagePath + "/INSPCostNewPlantEquipment.ascx");
					accessAdd = CurrentUser.HasAccess(41689);
					break;
				}
				case "PlantEquipmentType":
				{
					SwapView("UserControlContainer1", PagePath + "/INSPCostNewPlantEquipmentType.ascx");
					accessAdd = CurrentUser.HasAccess(41692);
					break;
				}
				case "ExtraItem":
				{
					SwapView("UserControlContainer1", PagePath + "/INSPCostNewExtraItem.ascx");
					// The extra item view also blanks its three edit boxes, and their results are
					// added into ret.
					ret += SetControlValueContaining("editBoxExtraItem", "");
					ret += SetControlValueContaining("editBoxQuantityUsed", "");
					ret += SetControlValueContaining("editBoxComments", "");
					accessAdd = CurrentUser.HasAccess(41657);
					break;
				}
				case "Tool":
				{
					SwapView("UserControlContainer1", PagePath + "/INSPCostNewTool.ascx");
					accessAdd = CurrentUser.HasAccess(41701);
					break;
				}
				case "Vehicle":
				{
					SwapView("UserControlContainer1", PagePath + "/INSPCostNewVehicle.ascx");
					accessAdd = CurrentUser.HasAccess(41707);
					break;
				}
				case "VehicleType":
				{
					SwapView("UserControlContainer1", PagePath + "/INSPCostNewVehicleType.ascx");
					accessAdd = CurrentUser.HasAccess(41710);
					break;
				}
				case "UsageGroup":
				{
					// Here the view swap and the usage group rule both add into ret, so a failure
					// in either is returned to the caller.
					ret += SwapView("UserControlContainer1", PagePath + "/INSPCostNewUsageGroups.ascx");
					ret += RuleSelectUsageGroup();
					accessAdd = CurrentUser.HasAccess(41704);
					// AddAll is shown only when the user also has add access for usage groups.
					if (accessAdd)
					{
						serviceContractVisible = true;
					}
					break;
				}
			}
	
			// Both commands are queued on the page for every call, including unmatched values, so
			// the buttons always reflect the latest selection.
			ret += this.Page.AddCommand(new Welririx.UI.Web.Controls.CmdSetInternalButtonVisible("AddAllButton", serviceContractVisible));
			ret += this.Page.AddCommand(new Welririx.UI.Web.Controls.CmdSetInternalButtonDisabled("AddButton", !accessAdd));
        	return ret;
		}
		
		/// <summary>
		/// Rule to delete an existing cost when the delete key is pressed
		/// </summary>
		public Result EventDeleteCost(params object[] keys)
		{
			Result ret = Result.Success;

	
			// Deletions come from the combined resource usage grid, whose keys carry a one-letter
			// cost type prefix followed by the numeric cost key.
			object obj = GetControlValue(GetDecoratedName("gridResourceUsage"));
	             
			if (obj != null && obj is Welririx.UI.Web.Controls.GridState)
			{
				Welririx.UI.Web.Controls.GridState gridState = (Welririx.UI.Web.Controls.GridState)obj;
				if (gridState.DeletedKeys.Count > 0)
				{
					// Only the first deleted key is handled per call. For example, "F17" gives the
					// prefix "F" and the key 17. A key with no numeric part makes int.Parse throw.
					string beingDeleted = (string)gridState.DeletedKeys[0];
					int key = int.Parse(beingDeleted.Substring(1));

					IAssetInspectionContractorCostCollection contractorIC;
					IAssetInspectionLaborCostCollection laborIC;
					IAssetInspectionFleetEquipmentCostCollection fleetEquipmentIC;
					IAssetInspectionPlantEquipmentCostCollection plantEquipmentIC;
					IAssetInspectionExtraItemCostCollection extraItemIC;
					IAssetInspectionToolCostCollection toolUsageIC;
					IAssetInspectionVehicleCostCollection vehicleUsageIC;

 					IComponent comp;
					// The prefix selects the collection: C for contractor, L for labor, F for
					// fleet equipment, P for plant equipment, X for extra item, T for tool and V
					// for vehicle. Any other prefix deletes nothing and returns Success.
					switch (beingDeleted.Substring(0, 1))
					{
						case "C":
							contractorIC = (IAssetInspectionContractorCostCollection)CompList.GetByID("ContractorInspectionCostCollection");

							ret = contractorIC.FindByKey(key, out comp);
							if (ret.IsSuccess)
							{
								// Each branch follows the same order: begin the transaction,
								// delete, then commit and remove from the collection on success,
								// or roll back on failure. A failed BeginTransaction returns its
								// result without a rollback.
								ret = comp.BeginTransaction("DeleteCost");
								if (ret.IsSuccess)
								{
									ret = comp.Delete();
									if (ret.IsSuccess)
									{
										ret = comp.CommitTransaction("DeleteCost");
										// The item is removed from the cached collection only
										// after the commit, so a rolled-back delete keeps it in
										// memory.
										contractorIC.Remove(comp);
									}
									else
									{
										ret = comp.RollBackTransaction("DeleteCost");
									}
								}
							}
							break;
						case "L":
							laborIC = (IAssetInspectionLaborCostCollection)CompList.GetByID("LaborInspectionCostCollection");

							ret = laborIC.FindByKey(key, out comp);
							if (ret.IsSuccess)
							{
								ret = comp.BeginTransaction("DeleteCost");
								if (ret.IsSuccess)
								{
									ret = comp.Delete();
									if (ret.IsSuccess)
									{
										ret = comp.CommitTransaction("DeleteCost");
										laborIC.Remove(comp);
									}
									else
									{
										ret = comp.RollBackTransaction("DeleteCost");
									}
								}
							}
							break;
						case "F":
							fleetEquipmentIC = (IAssetInspectionFleetEquipmentCostCollection)CompList.GetByID("FleetEquipmentInspectionCostCollection");

							ret = fleetEquipmentIC.FindByKey(key, out comp);
							if (ret.IsSuccess)
							{
								ret = comp.BeginTransaction("DeleteCost");
								if (ret.IsSuccess)
								{
									ret = comp.Delete();
									if (ret.IsSuccess)
									{
										ret = comp.CommitTransaction("DeleteCost");
										fleetEquipmentIC.Remove(comp);
									}
									else
									{
										ret = comp.RollBackTransaction("DeleteCost");
									}
								}
							}
							break;
						case "P":
							plantEquipmentIC = (IAssetInspectionPlantEquipmentCostCollection)CompList.GetByID("PlantEquipmentInspectionCostCollection");

							ret = plantEquipmentIC.FindByKey(key, out comp);
							if (ret.IsSuccess)
							{
								ret = comp.BeginTransaction("DeleteCost");
								if (ret.IsSuccess)
								{
									ret = comp.Delete();
									if (ret.IsSuccess)
									{
										ret = comp.CommitTransaction("DeleteCost");
										plantEquipmentIC.Remove(comp);
									}
									else
									{
										// In the plant branch, the rollback result is not stored,
										// so ret keeps the failed Delete result.
										comp.RollBackTransaction("DeleteCost");
									}
								}
							}
							break;
						case "X":
							extraItemIC = (IAssetInspectionExtraItemCostCollection)CompList.GetByID("ExtraItemInspectionCostCollection");

							ret = extraItemIC.FindByKey(key, out comp);
							if (ret.IsSuccess)
							{
								ret = comp.BeginTransaction("DeleteCost");
								if (ret.IsSuccess)
								{
									ret = comp.Delete();
									if (ret.IsSuccess)
									{
										ret = comp.CommitTransaction("DeleteCost");
										extraItemIC.Remove(comp);
									}
									else
									{
										ret = comp.RollBackTransaction("DeleteCost");
									}
								}
							}
							break;
						case "T":
							toolUsageIC = (IAssetInspectionToolCostCollection)CompList.GetByID("ToolInspectionCostCollection");

							ret = toolUsageIC.FindByKey(key, out comp);
							if (ret.IsSuccess)
							{
								ret = comp.BeginTransaction("DeleteCost");
								if (ret.IsSuccess)
								{
									ret = comp.Delete();
									if (ret.IsSuccess)
									{
										ret = comp.CommitTransaction("DeleteCost");
										toolUsageIC.Remove(comp);
									}
									else
									{
										ret = comp.RollBackTransaction("DeleteCost");
									}
								}
							}
							break;
						case "V":
							vehicleUsageIC = (IAssetInspectionVehicleCostCollection)CompList.GetByID("VehicleInspectionCostCollection");

							ret = vehicleUsageIC.FindByKey(key, out comp);
							if (ret.IsSuccess)
							{
								ret = comp.BeginTransaction("DeleteCost");
								if (ret.IsSuccess)
								{
									ret = comp.Delete();
									if (ret.IsSuccess)
									{
										ret = comp.CommitTransaction("DeleteCost");
										vehicleUsageIC.Remove(comp);
									}
									else
									{
										ret = comp.RollBackTransaction("DeleteCost");
									}
								}
							}
							break;
					}
				}
			}
			
			return ret;
		}
		
		/// <summary>
		/// Rule to add new extra item usage
		/// </summary>
		public Result RuleAddExtraItemUsage()
		{
			Result ret = Result.Success;
			
			IAssetInspectionExtraItemCost extraItemCost = (IAssetInspectionExtraItemCost)CompList.GetByID("ExtraItemInspectionCost");

			// Child applets are validated only when the page controls pass, and their result is
			// added to ret.
			if (ValidatePageControls())
			{
				ret += ValidateChildApplets();

				if (ret.IsSuccess)
				{

					// Beyond success, the add runs only when the combined validation result has
					// exactly Verbose severity; any other successful severity returns without
					// adding.
					if (ret.Severity == ResultSeverity.Verbose)
					{
						// Code, quantity and comments come from the extra item cost component in
						// CompList, not from the page controls.
						ret = AddNewExtraItemUsage(extraItemCost.ExtraItem.Code, extraItemCost.QuantityUsed, extraItemCost.Comments);
						if (ret.IsSuccess)
						{
							UpdateCostsGrid("gridExtraItemUsage");
						}
					}
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Rule to add new fleet equipment usage
		/// </summary>
		public Result RuleAddFleetEquipmentUsage()
		{
			Result ret = Result.Success;
			
			IAssetInspectionFleetEquipmentCost fleetEquipmentCost = (IAssetInspectionFleetEquipmentCost)CompList.GetByID("FleetEquipmentInspectionCost");
			// The "persist" labor cost supplies the hours that OnAssocPopupCloseFleetEQ filled
			// from the picked unit.
			IAssetInspectionLaborCost laborCost = (IAssetInspectionLaborCost)CompList.GetByID("persist");

			if (ValidatePageControls())
			{
				ret += ValidateChildApplets();

				if (ret.IsSuccess)
				{

					if (ret.Severity == ResultSeverity.Verbose)
					{
						// The typed asset ID is checked only when the asset search control exists
						// on the current view.
						string ctrlID = GetDecoratedName("AssetControl_FEQ_SearchEdit_ebID");
						if (ctrlID != null)
						{
							string assetId = GetControlValueContaining("AssetControl_FEQ_SearchEdit_ebID").ToString();
							Welririx.AssetManagement.Fleet.IFleetEquipment asset = (Welririx.AssetManagement.Fleet.IFleetEquipment)NewComponent("Welririx.AssetManagement.Fleet.FleetEquipment");
							// A lookup is made only when an ID was typed and it differs from the
							// unit already on the cost, so a unit chosen through the picker is not
							// reloaded.
							if (assetId.Length > 0 && asset != null && fleetEquipmentCost.EquipmentUnit.ID != assetId)
							{
								asset.ID = assetId;
								ret += asset.LoadByID();
								// A failed load or a load with no data returns at once, so no
								// usage is added for an unknown asset ID.
								if (ret.IsSuccess && !ret.IsNoDataFound)
								{
									fleetEquipmentCost.EquipmentUnit.ID = asset.ID;
									// Copying the unit type code keeps the equipment type in line
									// with the typed asset, as the picker does.
									fleetEquipmentCost.EquipmentType.Code = asset.UnitType.Code;
								}
								else
								{
									return ret;
								}
							}
						}

						ret = AddNewFleetEquipmentUsage(fleetEquipmentCost.EquipmentUnit.ID, fleetEquipmentCost.EquipmentType.Code, fleetEquipmentCost.Operator.EmployeeID, fleetEquipmentCost.QuantityUsed, laborCost.HoursWorked, fleetEquipmentCost.Comments);
						if (ret.IsSuccess)
						{
							UpdateCostsGrid("gridFleetEqUsage");
						}
					}
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Rule to add new fleet equipment type usage
		/// </summary>
		public Result RuleAddFleetEquipmentTypeUsage()
		{
			Result ret = Result.Success;
			
			IAssetInspectionFleetEquipmentCost fleetEquipmentCost = (IAssetInspectionFleetEquipmentCost)CompList.GetByID("FleetEquipmentInspectionCost");

			if (ValidatePageControls())
			{
				ret += ValidateChildApplets();

				if (ret.IsSuccess)
				{

					if (ret.Severity == ResultSeverity.Verbose)
					{
						// Type usage is added with an empty unit ID and zero hours, so only the
						// type code, operator, quantity and comments come from the component.
						ret = AddNewFleetEquipmentUsage("", fleetEquipmentCost.EquipmentType.Code, fleetEquipmentCost.Operator.EmployeeID, fleetEquipmentCost.QuantityUsed, 0, fleetEquipmentCost.Comments);
						if (ret.IsSuccess)
						{
							UpdateCostsGrid("gridFleetEqTypeUsage");
						}
					}
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Rule to add new job class usage
		/// </summary>
		public Result RuleAddJobClassUsage()
		{
			Result ret = Result.Success;
			
			// Reads the "LaborInspectionCost" component, not the "persist" one that the fleet
			// rules and dropdown rule use.
			IAssetInspectionLaborCost laborCost = (IAssetInspectionLaborCost)CompList.GetByID("LaborInspectionCost");

			if (ValidatePageControls())
			{
				ret += ValidateChildApplets();

				if (ret.IsSuccess)
				{

					if (ret.Severity == ResultSeverity.Verbose)
					{
						// Passes an empty first argument, so the job class code, hours and
						// comments from the component are what identify this labor entry.
						ret = AddNewLaborUsage("", laborCost.JobClassification.Code, laborCost.HoursWorked, laborCost.Comments);
						if (ret.IsSuccess)
						{
							UpdateCostsGrid("gridJobClassUsage");
							// Clear runs only after a successful add and grid refresh, and its
							// result is added into ret.
							ret += laborCost.Clear();
						}
					}
				}
			}
			return ret;
		}
    }
}
