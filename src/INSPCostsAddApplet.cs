/*
 * Drives a costing page for an inspection. It stores the inspection's identifying values in applet
 * state, loads that inspection's existing labor, vehicle, plant equipment, fleet equipment,
 * contractor, tool and extra item costs into the shared component list, and opens the costing
 * window. Two InitView overloads choose the mode: one opens the new-schedules page and sets the
 * new-schedules-only flag, and the other loads existing costs for a given source, component type
 * and inspection. SetDefaultValues fills CompList with blank single-cost components, an issue
 * transaction and the usage groups in force today. InitialLoad then either adds empty collections
 * for the new-schedules path or fills the cost type dropdown. Buttons go through RuleAddResource
 * and RuleAddAll, which dispatch on the dropdown's selected value, and CleanUpStateSettings
 * removes the page's state keys.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Welririx;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Inventory;
using Welririx.ProductTranslation;
using Welririx.ResourcesManager;
using Welririx.ResourcesManager.Forecasting;
using Welririx.ResourcesManager.Scheduling;
using Welririx.Security;
using Welririx.SQLDataUsing;
using Welririx.UI.Web;
using Welririx.UI.Web.Container;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Events.Button;
using Welririx.UI.Web.Events.Control;
using Welririx.UI.Web.Events.Control.Grid;
using Welririx.UI.Web.Events.Control.Grid.RowButton;
using Welririx.UI.Web.Events.Control.Grid.Toolbar;
using Welririx.UI.Web.Events.Control.Grid.Typical;
using Welririx.UI.Web.Events.Popup;

namespace Welririx.AssetManagement
{
	public partial class INSPCostsAddApplet : VisualApplet
	{
		#region Initialization Methods and Overridden Methods	
		/// <summary>
		/// A plain field that is not backed by state on its own. SaveStateSettings writes it and
		/// RetrieveStateSettings reads it back, so its value survives between requests only through
		/// that pair.
		/// </summary>
		bool m_bSetVehicleFieldsAfterAssetInlinePopup;
		
		protected const string CostTransactionName = "AddInspCost";
		/// <summary>
		/// Keys under which the second InitView overload stores its arguments in applet state.
		/// SetDefaultValues resets SV_INSPKEY to null, and CleanUpStateSettings clears all five
		/// keys.
		/// </summary>
		protected const string SV_INSPKEY = "SV_INSPKEY";
		protected const string SV_COMPTYPE = "SV_COMPTYPE";
		protected const string SV_SOURCE = "SV_SOURCE";
		protected const string SV_ASSETKEY = "SV_ASSETKEY";
		protected const string SV_INSPTYPEKEY = "SV_INSPTYPEKEY";
        
		protected string MenuConfigFile
		{
			get { return "INSPCosting.config"; }
		}
        
		protected string SessionPopupSource
		{
			// Builds a per-instance key by appending "_SOURCE" to the context's instance id. For
			// example, an instance id of 7 gives "7_SOURCE", so two open instances do not share
			// the value.
			get { return ((Context)VContext).InstanceId + "_SOURCE"; }
		}

		/// <summary>
		/// Held in applet state rather than a field so it persists across postbacks. Both InitView
		/// overloads set it, the second only when the inspection lookup succeeds and finds data,
		/// and CleanUpStateSettings clears it.
		/// </summary>
		private int m_iCommonInspectionKey
		{
			get { return (int)GetStateValue( "m_iCommonInspectionKey" ); }
			set { SaveStateValue( "m_iCommonInspectionKey", value ); }
		}

		/// <summary>
		/// A state-backed flag that chooses which InitialLoad path runs. InitView(int, bool) sets
		/// it and SetDefaultValues resets it to false.
		/// </summary>
		private bool m_bCostNewSchedulesOnly
		{
			get { return (bool)GetStateValue( "m_bCostNewSchedulesOnly" ); }
			set { SaveStateValue( "m_bCostNewSchedulesOnly", value ); }
		}

		/// <summary>
		/// Entry point for costing new schedules. It opens INSPCostNewSchedules.aspx at 800 by 636
		/// and then stores both arguments in state. The window result is only accumulated, so the
		/// values are stored even if opening the window failed.
		/// </summary>
		public Result InitView( int iCommonInspectionKey, bool bCostNewSchedulesOnly )
		{
			Result result = Result.Success;

			// Manually Open the Applet in a Window
			result += this.OpenWindow( this.PagePath + @"/INSPCostNewSchedules.aspx", 800, 636 );

			// store the values passed in session
			m_iCommonInspectionKey = iCommonInspectionKey;
			m_bCostNewSchedulesOnly = bCostNewSchedulesOnly;

			return result;
		}

		/// <summary>
		/// Entry point for costing an existing inspection. Nothing happens unless the inspection
		/// key and the component type are both greater than 1 and the source is non-empty. For
		/// example, p_INSPKEY = 1 returns Success without saving state, loading costs or opening a
		/// window.
		/// </summary>
		public Result InitView(string p_SOURCE, int p_COMPTYPE, int p_INSPKEY, int AssetKey, int inspTypeKey)
		{
			Result result = Result.Success;
			
			if(p_INSPKEY > 1 && p_COMPTYPE > 1 && p_SOURCE.Length > 0)
			{
				// save on the session
				this.SaveStateValue(SV_INSPKEY, p_INSPKEY);
				this.SaveStateValue(SV_COMPTYPE, p_COMPTYPE);
				this.SaveStateValue(SV_SOURCE, p_SOURCE);
				// AssetKey and inspTypeKey are only stored in state here; none of the filters
				// below use them.
				this.SaveStateValue(SV_ASSETKEY, AssetKey);
				this.SaveStateValue(SV_INSPTYPEKEY, inspTypeKey);
				
				
				// Load the Collections

				DBOperativeCollection collDbop = new DBOperativeCollection();

				/*
				 * Labor
				 */
				IAssetInspectionLaborCostCollection laborCostCollection = 
					(IAssetInspectionLaborCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionLaborCostCollection");

				// Every cost collection is filtered on the same three values: source, asset type
				// and inspection key. They are combined in one operative collection that is
				// cleared and reused for each cost kind below.
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionLaborCost.Source", ComparisonOperator.EqualsTo, p_SOURCE) );
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionLaborCost.AssetType", ComparisonOperator.EqualsTo, p_COMPTYPE) );
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionLaborCost.InspectionKey", ComparisonOperator.EqualsTo, p_INSPKEY) );

				// Each load outcome is added into result rather than returned early, so a failing
				// collection does not stop the remaining ones from loading.
				result += laborCostCollection.Load(collDbop);

				// InitialLoad's new-schedules path uses this same key for its empty labor
				// collection, so either path leaves a collection under one name.
				CompList.Add(laborCostCollection, "LaborInspectionCostCollection");
            
				/*
				 * Vehicle
				 */
				IAssetInspectionVehicleCostCollection vehicleCostCollection = 
					(IAssetInspectionVehicleCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionVehicleCostCollection");

				// Clear must come first. Without it, the vehicle filters would be appended to the
				// labor filters, which name a different entity.
				collDbop.Clear();
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionVehicleCost.Source", ComparisonOperator.EqualsTo, p_SOURCE) );
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionVehicleCost.AssetType", ComparisonOperator.EqualsTo, p_COMPTYPE) );
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionVehicleCost.InspectionKey", ComparisonOperator.EqualsTo, p_INSPKEY) );

				result += vehicleCostCollection.Load(collDbop);

				CompList.Add(vehicleCostCollection, "VehicleInspectionCostCollection");

				/*
				 * PlantEquipment
				 */
				IAssetInspectionPlantEquipmentCostCollection plantEquipmentCostCollection = 
					(IAssetInspectionPlantEquipmentCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionPlantEquipmentCostCollection",
						CurrentUser);

				collDbop.Clear();
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionPlantEquipmentCost.Source", ComparisonOperator.EqualsTo, p_SOURCE) );
				// Plant equipment filters on the nested AssetType.AssetType path instead of
				// AssetType, and its collection is created with CurrentUser as an extra argument.
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionPlantEquipmentCost.AssetType.AssetType", ComparisonOperator.EqualsTo, p_COMPTYPE) );
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionPlantEquipmentCost.InspectionKey", ComparisonOperator.EqualsTo, p_INSPKEY) );

				result += plantEquipmentCostCollection.Load(collDbop);

				CompList.Add(plantEquipmentCostCollection, "PlantEquipmentInspectionCostCollection");

				/*
				 * FleetEquipment
				 */
				IAssetInspectionFleetEquipmentCostCollection fleetEquipmentCostCollection = 
					(IAssetInspectionFleetEquipmentCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionFleetEquipmentCostCollection");

				collDbop.Clear();
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionFleetEquipmentCost.Source", ComparisonOperator.EqualsTo, p_SOURCE) );
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionFleetEquipmentCost.AssetType", ComparisonOperator.EqualsTo, p_COMPTYPE) );
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionFleetEquipmentCost.InspectionKey", ComparisonOperator.EqualsTo, p_INSPKEY) );

				result += fleetEquipmentCostCollection.Load(collDbop);

				CompList.Add(fleetEquipmentCostCollection, "FleetEquipmentInspectionCostCollection");
            
				/*
				 * Contractor
				 */
				IAssetInspectionContractorCostCollection contractorCostCollection = 
					(IAssetInspectionContractorCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionContractorCostCollection");

				collDbop.Clear();
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionContractorCost.Source", ComparisonOperator.EqualsTo, p_SOURCE) );
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionContractorCost.AssetType", ComparisonOperator.EqualsTo, p_COMPTYPE) );
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionContractorCost.InspectionKey", ComparisonOperator.EqualsTo, p_INSPKEY) );

				result += contractorCostCollection.Load(collDbop);

				CompList.Add(contractorCostCollection, "ContractorInspectionCostCollection");

				/*
				 * Tool
				 */
				IAssetInspectionToolCostCollection toolCostCollection = 
					(IAssetInspectionToolCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionToolCostCollection");

				collDbop.Clear();
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionToolCost.Source", ComparisonOperator.EqualsTo, p_SOURCE) );
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionToolCost.AssetType", ComparisonOperator.EqualsTo, p_COMPTYPE) );
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionToolCost.InspectionKey", ComparisonOperator.EqualsTo, p_INSPKEY) );

				result += toolCostCollection.Load(collDbop);

				CompList.Add(toolCostCollection, "ToolInspectionCostCollection");

				/*
				 * Extra item
				 */
				IAssetInspectionExtraItemCostCollection extraItemCostCollection = 
					(IAssetInspectionExtraItemCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionExtraItemCostCollection");

				collDbop.Clear();
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionExtraItemCost.Source", ComparisonOperator.EqualsTo, p_SOURCE) );
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionExtraItemCost.AssetType", ComparisonOperator.EqualsTo, p_COMPTYPE) );
				collDbop.Add( new IDOperativeByCommonID( "AssetManagement", "AssetInspectionExtraItemCost.InspectionKey", ComparisonOperator.EqualsTo, p_INSPKEY) );

				result += extraItemCostCollection.Load(collDbop);

				CompList.Add(extraItemCostCollection, "ExtraItemInspectionCostCollection");
				
				// open the window; a failed load stays in the result, a load that found no rows does not
				result = (result.IsSuccess ? Result.Success : result) + this.OpenWindow(PagePath + PAGEURL, 800, 636);

				// A separate inspection lookup supplies the common inspection key. It uses the
				// fixed ASSET_INSPECTION source instead of p_SOURCE, with p_INSPKEY as the
				// inspection number.
				IAssetInspection inspection = (IAssetInspection)NewComponent("Welririx.AssetManagement.AssetInspection");
				inspection.Source = AssetInspectionSource.ASSET_INSPECTION;
				inspection.InspectionNumber = p_INSPKEY;
				inspection.AssetType.AssetType = p_COMPTYPE;
				result += inspection.Load();
				// Here result also carries any failed cost loads and the window opening. The
				// common key is therefore stored only when all of those succeeded and the
				// inspection itself was found.
				if(result.IsSuccess && ! result.IsNoDataFound)
				{
					m_iCommonInspectionKey = inspection.CommonInspectionKey;
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// This parameterless overload only points the view at PagePath plus PAGEURL; it loads
		/// nothing and stores no state.
		/// </summary>
		public override Result InitView()
		{
			Result result = Result.Success;
			result = this.SetViewPage(this.PagePath + PAGEURL);
			return result;
		}
        
		/// <summary>
		/// Runs the base defaults, then rebuilds the component list from empty so each key below
		/// refers to a fresh component. Any exception becomes a Critical result with code 1026
		/// instead of propagating.
		/// </summary>
		protected override Result SetDefaultValues()
		{
			Result result = Result.Success;
            
			try
			{
				result = base.SetDefaultValues();

				// Reset before the base result is checked, so the flag is false even when the base
				// defaults fail.
				m_bCostNewSchedulesOnly = false;

				if(result.IsSuccess)
				{
					result = CompList.Clear();
					if(result.IsSuccess)
					{
						// Starting values for state keys that CleanUpStateSettings later clears.
						// The costing method starts as "No Checks", and the issue transaction
						// quantity starts at 0.
						this.SaveStateValue("CostingMethod", "No Checks" );
						this.SaveStateValue("SelectToBeDeletedMatCost", null);
						this.SaveStateValue("CheckIssuesIssueTransaction", null);
						this.SaveStateValue("CheckIssuesIssueTransactionQuantity", 0);
						this.SaveStateValue("InUsageGroupGrid", false);
						this.SaveStateValue(SV_INSPKEY, null);

						/*
						 * From AddResources Applet
						 */
						IAssetInspectionLaborCost AssetInspectionLaborCost = 
							(IAssetInspectionLaborCost)NewComponent("Welririx.AssetManagement.AssetInspectionLaborCost");
						// Single cost components use keys without the Collection suffix, so they
						// sit under different names from the collections loaded by InitView and
						// InitialLoad.
						CompList.Add(AssetInspectionLaborCost, "LaborInspectionCost");

						IAssetInspectionVehicleCost AssetInspectionVehicleCost = 
							(IAssetInspectionVehicleCost)NewComponent("Welririx.AssetManagement.AssetInspectionVehicleCost");
						CompList.Add(AssetInspectionVehicleCost, "VehicleInspectionCost");

						IAssetInspectionPlantEquipmentCost AssetInspectionPlantEquipmentCost = 
							(IAssetInspectionPlantEquipmentCost)NewComponent("Welririx.AssetManagement.AssetInspectionPlantEquipmentCost");
						CompList.Add(AssetInspectionPlantEquipmentCost, "PlantEquipmentInspectionCost");

						IAssetInspectionFleetEquipmentCost AssetInspectionFleetEquipmentCost = 
							(IAssetInspectionFleetEquipmentCost)NewComponent("Welririx.AssetManagement.AssetInspectionFleetEquipmentCost");
						CompList.Add(AssetInspectionFleetEquipmentCost, "FleetEquipmentInspectionCost");

						IAssetInspectionContractorCost AssetInspectionContractorCost = 
							(IAssetInspectionContractorCost)NewComponent("Welririx.AssetManagement.AssetInspectionContractorCost");
						CompList.Add(AssetInspectionContractorCost, "ContractorInspectionCost");

						IAssetInspectionToolCost AssetInspectionToolCost = 
							(IAssetInspectionToolCost)NewComponent("Welririx.AssetManagement.AssetInspectionToolCost");
						CompList.Add(AssetInspectionToolCost, "ToolInspectionCost");

						IAssetInspectionExtraItemCost AssetInspectionExtraItemCost = 
							(IAssetInspectionExtraItemCost)NewComponent("Welririx.AssetManagement.AssetInspectionExtraItemCost");
						CompList.Add(AssetInspectionExtraItemCost, "ExtraItemInspectionCost");
						
						IIssueTransaction issueTransaction = (IIssueTransaction)NewComponent("Welririx.Inventory.IssueTransaction");
						CompList.Add(issueTransaction, "IssueTransaction");

						IAssetInspectionLaborCost AssetInspectionLaborCostPersist =
							(IAssetInspectionLaborCost)NewComponent("Welririx.AssetManagement.AssetInspectionLaborCost");
						// Two further labor cost components are kept under "persist" and
						// "persist2". Only the first gets today's date as its charge date, and the
						// assignment happens after both are added.
						CompList.Add(AssetInspectionLaborCostPersist, "persist");

						IAssetInspectionLaborCost AssetInspectionLaborCostPersist2 =
							(IAssetInspectionLaborCost)NewComponent("Welririx.AssetManagement.AssetInspectionLaborCost");
						CompList.Add(AssetInspectionLaborCostPersist2, "persist2");
						AssetInspectionLaborCostPersist.ChargeDateTime = DateTime.Today;

						/*
						 * Usage Groups
						 */
						IUsageGroupTypeCollection usageGroupCollection = 
							(IUsageGroupTypeCollection)NewComponent("Welririx.ResourcesManager.Scheduling.UsageGroupTypeCollection");

						// Keeps only usage groups in force today: the effective date is missing or
						// on or before today, and the expiry date is missing or after today. A
						// group starting today is included; a group expiring today is excluded.
						DBOperativeCollection collDbop = new DBOperativeCollection();
						collDbop.Add( new IDOpNestCollection( new DBOperativeCollection().Add<IUsageGroupType>(x => x.EffectiveDate == (DateTime?)null)
						                                      .Add<IUsageGroupType>(x => x.EffectiveDate <= ServerApplication.GetDateToday()), 
						                                    Concatinator.OR, Concatinator.AND) );
						collDbop.Add( new IDOpNestCollection( new DBOperativeCollection().Add<IUsageGroupType>(x => x.ExpireDate == (DateTime?)null)
						                                      .Add<IUsageGroupType>(x => x.ExpireDate > ServerApplication.GetDateToday()), 
						                                    Concatinator.OR, Concatinator.AND) );

						// The load outcome does not feed into result; the collection is added
						// under "UsageGroups" either way.
						usageGroupCollection.Load(collDbop);

						CompList.Add(usageGroupCollection, "UsageGroups");
					}// if not error while retrieving clearing the component list
				}// if we were able to asign default values
			}
			catch(Exception e)
			{
				// Catches failures from any step above, including component creation and the usage
				// group load, and reports them as this single Critical result.
				result = new Result(this, 1026, ResultSeverity.Critical, "There was an error while setting the Default Values on this page", e);
			}

			return result;
		}
		
		/// <summary>
		///This function has been copied from the Standard Add Resources Applet (V7.0)for the New Work Request Standards Costing page
		///It is then tailored the Costing tab in the Inspection event.
		/// </summary>	
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			// The base load must succeed before either branch runs. Otherwise its result is
			// returned unchanged.
			result = base.InitialLoad();

			if(result.IsSuccess)
			{
				// New-schedules path. It selects schedules and loads the current usages grid, then
				// adds empty labor, vehicle, plant equipment and fleet equipment collections under
				// the keys the other InitView overload fills from the database. Contractor, tool
				// and extra item collections are not added here.
				if (m_bCostNewSchedulesOnly)
				{
					result += RuleSelectSchedules();
					result += LoadCurrentUsagesGrid();
				
					IAssetInspectionLaborCostCollection AssetInspectionLaborCostCollection = 
						(IAssetInspectionLaborCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionLaborCostCollection");
					CompList.Add(AssetInspectionLaborCostCollection, "LaborInspectionCostCollection");

					IAssetInspectionVehicleCostCollection AssetInspectionVehicleCostCollection = 
						(IAssetInspectionVehicleCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionVehicleCostCollection");
					CompList.Add(AssetInspectionVehicleCostCollection, "VehicleInspectionCostCollection");

					IAssetInspectionPlantEquipmentCostCollection AssetInspectionPlantEquipmentCostCollection = 
						(IAssetInspectionPlantEquipmentCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionPlantEquipmentCostCollection");
					CompList.Add(AssetInspectionPlantEquipmentCostCollection, "PlantEquipmentInspectionCostCollection");

					IAssetInspectionFleetEquipmentCostCollection AssetInspectionFleetEquipmentCostCollection = 
						(IAssetInspectionFleetEquipmentCostCollection)NewComponent("Welririx.AssetManagement.AssetInspectionFleetEquipmentCostCollection");
					CompList.Add(AssetInspectionFleetEquipmentCostCollection, "FleetEquipmentInspectionCostCollection");
				}
				else
				{
					// Otherwise the cost type dropdown is filled, but only if the control exists
					// on the page. Its selected value is what RuleAddResource and RuleAddAll
					// switch on. This result replaces the accumulated one, which is already a
					// success at this point.
					DropDownBox DropDownBoxCT = (DropDownBox)this.FindControl("DropDownBoxCostType");   
					if(DropDownBoxCT != null)
					{
						result = this.AddDropdownItems(DropDownBoxCT);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// This function has been copied from the Standard Add Resources Applet (V7.0) 
		/// with a slight tailoring for Asset Management context.
		/// </summary>
		protected override Result RetrieveStateSettings()
		{
			// Reads the flag back before the base settings are restored, using the key written in
			// SaveStateSettings.
			m_bSetVehicleFieldsAfterAssetInlinePopup = (bool)GetStateValue ("m_bSetVehicleFieldsAfterAssetInlinePopup");
			return base.RetrieveStateSettings ();
		}

		/// <summary>
		/// This function has been copied from the Standard Add Resources Applet (V7.0) 
		/// with a slight tailoring for Asset Management context.
		/// </summary>
		protected override void SaveStateSettings()
		{
			// Written under the same key that RetrieveStateSettings reads; renaming one side
			// breaks the round trip.
			this.SaveStateValue ("m_bSetVehicleFieldsAfterAssetInlinePopup", m_bSetVehicleFieldsAfterAssetInlinePopup);
		      	base.SaveStateSettings ();
		}

		/// <summary>
		/// This function has been copied from the Standard Add Resources Applet (V7.0) 
		/// with a slight tailoring for Asset Management context.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			// Clears the page's state keys, then runs the base cleanup. These include the five SV_
			// keys, the two state-backed properties, the flag field's key and BudgetControlID,
			// plus DateChargeTo, TimeCharge and SV_SourceId.
			this.ClearStateValue("CostingMethod");
			this.ClearStateValue("SelectToBeDeletedMatCost");
			this.ClearStateValue("CheckIssuesIssueTransaction");
			this.ClearStateValue("CheckIssuesIssueTransactionQuantity");
			this.ClearStateValue("InUsageGroupGrid");
			this.ClearStateValue(SV_INSPKEY);
			this.ClearStateValue(SV_COMPTYPE);
			this.ClearStateValue(SV_SOURCE);
			this.ClearStateValue(SV_ASSETKEY);
			this.ClearStateValue(SV_INSPTYPEKEY);
			this.ClearStateValue("m_iCommonInspectionKey" );
			this.ClearStateValue("m_bCostNewSchedulesOnly" );
			this.ClearStateValue("DateChargeTo" );
    			this.ClearStateValue("TimeCharge" );
			this.ClearStateValue("SV_SourceId");
			this.ClearStateValue("BudgetControlID");
			this.ClearStateValue("m_bSetVehicleFieldsAfterAssetInlinePopup");		
			base.CleanUpStateSettings ();
		}

		#endregion
		#region Public Event Handlers

		/// <summary>
		/// Dispatches on the string value of DropDownBoxCostType to one add rule per cost type. For
		/// example, "LaborJobClass" calls RuleAddJobClassUsage and "ServiceContract" calls
		/// RuleAddContractedServicesUsage. A value that matches no case adds nothing and returns
		/// Success.
		/// </summary>
		public Result RuleAddResource()
		{
			Result result = Result.Success;
            
			string globalVariable2 = (GetControlValue("DropDownBoxCostType")).ToString();
            
			switch (globalVariable2)
			{
			case "ServiceContract" :
				result += this.RuleAddContractedServicesUsage();				
				break; 

			case "Labor" :
				result += this.RuleAddLaborUsage();				
				break; 

			case "ExtraItem" :
				result += this.RuleAddExtraItemUsage();				
				break; 

			case "FleetEquipment" :
				result += this.RuleAddFleetEquipmentUsage();				
				break; 

			case "FleetEquipmentType" :
				result += this.RuleAddFleetEquipmentTypeUsage();				
				break; 

			case "LaborJobClass" :
				result += this.RuleAddJobClassUsage();				
				break; 

			case "PlantEquipment" :
				result += this.RuleAddPlantEquipmentUsage();				
				break; 

			case "PlantEquipmentType" :
				result += this.RuleAddPlantEquipmentTypeUsage();				
				break; 

			case "Professional" :
				result += this.RuleAddProfessionalUsage();				
				break; 

			case "Tool" :
				result += this.RuleAddToolUsage();				
				break; 

			case "UsageGroup" :
				result += this.RuleAddSelectedGroupUsages();				
				break; 

			case "Vehicle" :
				result += this.RuleAddVehicleUsage();				
				break; 

			case "VehicleType" :
				result += this.RuleAddVehicleTypeUsage();				
				break; 

			}

			return result;
		}

		/// <summary>
		/// Only the UsageGroup cost type has an add-all action; any other selection returns Success
		/// without doing anything.
		/// </summary>
		public Result RuleAddAll()
		{
			Result result = Result.Success;
            
			string globalVariable2 = (GetControlValue("DropDownBoxCostType")).ToString();
            
			switch (globalVariable2)
			{
            
			case "UsageGroup" :
				result += this.RuleAddAllGroupUsages();				
				break; 

			}

			return result;
		}

		public Result BudgetPopup()
		{
			Result result = Result.Success;

			// The id of the control that raised the event is saved before the child applet opens.
			// It can then still be read from state when OnBudgetNumberPopupAppletClosed runs after
			// the popup closes.
			this.SaveStateValue("BudgetControlID", VContext.SourceID);

			// Opens the budget number popup with the current value of that same control, and
			// registers the close handler as a callback.
			result = this.CallChildApplet("Welririx.Resources.BudgetNumberPopupApplet",
				new EventDelegate(OnBudgetNumberPopupAppletClosed), 
				this.GetControlValue(VContext.SourceID));

			return result;
		}

		#endregion
	}
}
