/*
 * Runs the LOS calculator page. It keeps the project key across postbacks, validates and saves the
 * rows of the LOS asset grid, and works out for each LOS asset record either the repairs and
 * budget needed to reach a goal average or the average that a fixed budget buys. Each calculation
 * command loads LOS asset records and passes them through GetListOfAssets, which rebuilds each
 * matching asset's current LOS from its latest inspection less yearly deterioration. The rows are
 * then sorted, averaged and put through a greedy repair of the worst assets, and the collected
 * result lists go to a results applet. The project business object is shared through the component
 * list registered in SetDefaultValues, and the asset type chosen in UnitTypePopup travels in state
 * to its return handler.
 */
#region Using Statements

using System;
using System.Collections;

using Welririx;
using Welririx.Core;
using Welririx.Core.BaseClasses;
using Welririx.Core.Configuration;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Core.Business;
using Welririx.Core.Search;

using Welririx.Utilities;

using Welririx.WorkManagement;

using Welririx.AssetManagement;
using Welririx.AssetManagement.Fleet;
using Welririx.AssetManagement.Plant;
using Welririx.AssetManagement.Roadway;
using Welririx.AssetManagement.AgencyDefined;

using Welririx.Planning;
using Welririx.Resources;


#endregion Using Statements

namespace Welririx.AssetManagement
{
	/// <summary>
	/// Summary description for LOSCalculatorApplet.
	/// </summary>
	public class LOSCalculatorApplet : Welririx.UI.Web.InfoViewerApplet
	{
		#region Fields

		/// <summary>
		/// Component ID under which SetDefaultValues registers the project business object in
		/// CompList. InitialLoad, the calculation commands and UpdateProject all fetch that same
		/// project instance through this ID, so registration and lookups must use the same string.
		/// </summary>
		const string m_BO_LOSProject = "LOSProject";

		//Project Key for display
		int m_iLOSProjectKey;

		#endregion Fields

		#region Public Methods

		/// <summary>
		/// Initialize our view before our first update.
		/// InitView processing is performed on the server.
		/// 
		/// This can not be done in Constructor (New) because
		/// 1. The external key has not been resolved
		/// 2. The calls to the server would be too expensive.
		/// </summary>
		public override Result InitView(object key)
		{	
			// Only an Int32 key is taken as the project key; any other key type leaves
			// m_iLOSProjectKey unchanged, and InitialLoad checks it before loading anything. The
			// calculator page is opened in a 925 by 461 window whether or not a key was supplied.
			Result methodStatus=Result.Success;

			if( key is Int32 )
			{
				m_iLOSProjectKey = Welririx.Core.Converter.CastToInt(key);
			}	
		
			methodStatus += OpenWindow(PagePath + "/LOSCalculator/LOSCalculatorMain.aspx", 925, 461);

			return methodStatus;
		}


		/// <summary>
		/// Initial Load of all data.
		/// </summary>	
		protected override Result InitialLoad()
		{
			Result methodStatus=Result.Success;

			// Keys of 0 and 1 are treated as no project, so an unset key skips every step below,
			// including the column setup of gdAssets.
			if( m_iLOSProjectKey > 1 )
			{
				//----------------------------
				//Load Existing Project
				//----------------------------
				ILOSProject LOSP = (ILOSProject)CompList.GetByID(m_BO_LOSProject);
				// The project comes from the component list filled in SetDefaultValues; its
				// ProjectKey is set before LoadByKey so that the load targets this project.
				if( LOSP != null )
				{
					LOSP.ProjectKey = m_iLOSProjectKey;
					methodStatus += LOSP.LoadByKey();
					// The project code is shown in ebProjectId; UpdateProject later reads that box
					// back to rename the project.
					EditBox ebTemp = (EditBox)FindControl("ebProjectId");
					if( ebTemp != null )
					{
						ebTemp.Text = LOSP.ProjectCode;
					}
				}

				//---------------------------
				//Check If Work Order is available				
				//---------------------------
				if( !CurrentUser.HasPurchasedServerLicense("Work Management") )
				{
					//Work Management not installed... hide Work Order field.
					Welririx.UI.Web.Controls.Grid gdGrid = (Welririx.UI.Web.Controls.Grid)FindControl("gdAssets");
					// Column 6 of gdAssets is hidden only when the user has no Work Management
					// license; if the grid control isn't found, this step and the default value
					// below are both skipped.
					if( gdGrid != null )
					{
						gdGrid.Columns[6].HideAlways = true;
					}
				}

				//Grid cell setting
				Welririx.UI.Web.Controls.Grid gdAssets = (Welririx.UI.Web.Controls.Grid)FindControl("gdAssets");
				if( gdAssets != null )
				{
					// Column 10 gets the project key as its default value, so a row added in the
					// grid starts out with this project's key in that column.
					gdAssets.Columns[10].DefaultValue = m_iLOSProjectKey.ToString();
				}
			}

			
			return methodStatus;
		}
		#endregion Public Methods

		#region Defaults and State

		/// <summary>
		/// Set default values for components
		/// </summary>
		protected override Result SetDefaultValues()
		{
			// Base defaults run first. The project component is then registered under
			// m_BO_LOSProject, and every later CompList.GetByID call on that ID depends on this
			// registration.
			Result	methodStatus = base.SetDefaultValues();

			//Create component list 
			CompList.Add("Welririx.Planning.LOSProject", m_BO_LOSProject);

			return methodStatus;
		}


		/// <summary>
		/// Release any resources that may be holding up memory.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			// Clears both values this applet keeps in state: the project key, and the asset type
			// stored by UnitTypePopup for ReturnFromUnitTypePopup.
			base.CleanUpStateSettings();

			ClearStateValue("m_iLOSProjectKey");
			ClearStateValue("_AssetType");
		}
		/// <summary>
		/// Save method help keeping the applet state between postbacks
		/// </summary>
		/// <param name="final"></param>
		protected override void SaveStateSettings( bool final )
		{
			base.SaveStateSettings(final);

			// Only the project key is saved here; _AssetType is written directly by UnitTypePopup
			// when that popup opens.
			SaveStateValue("m_iLOSProjectKey", m_iLOSProjectKey);
		}
		/// <summary>
		/// Restore method to for the state of the applet between postbacks
		/// </summary>		
		protected override Result RetrieveStateSettings()
		{
			Result methodStatus = Result.Success;

			methodStatus += base.RetrieveStateSettings();

			// The direct (int) cast needs the state to hold a boxed int under this name, as
			// SaveStateSettings writes it; a missing value fails the cast rather than giving 0.
			m_iLOSProjectKey = (int)GetStateValue("m_iLOSProjectKey");

			return methodStatus;
		}

		#endregion Defaults and State

		#region Calculations

		/// <summary>
		/// Calculate cost per unit for provided activity.
		/// </summary>
		/// <param name="sActCode">Activity code</param>
		/// <param name="costPerUnit">Calculated cost per unit</param>
		/// <returns>Result</returns>
		public Result CalculateCostPerUnit(string sActCode, out double costPerUnit)
		{	
			// The cost per unit comes from one of two sources: the activity's own ActivityCost
			// when it is above zero, or else the sum of its task resource costs, each scaled by
			// standard work units or average production per work order. A load failure, no data or
			// nonpositive unit figures leave the cost at 0, which callers treat as having no
			// repair cost.
			Result methodStatus = Result.Success;
			double dStdWU = 0;
			double dAPPWO = 0;
			decimal totalCost = 0;
			IActivityDefinition oAD = (IActivityDefinition)NewComponent("Welririx.WorkManagement.ActivityDefinition");

			if( oAD != null )
			{
				oAD.ActivityCode = sActCode;
				methodStatus += oAD.Load();
				if( methodStatus.IsSuccess && !methodStatus.IsNoDataFound )
				{											
					if( oAD.ActivityCost > 0 ) //Find common cost
					{
						totalCost = oAD.ActivityCost;
					}
					else //Indivitual task Cost
					{
						dStdWU = oAD.StandardWorkUnits;
						dAPPWO = oAD.AverageProductionPerWorkOrder;
					}
				}
			}



			// Both unit figures are above zero only when oAD was created and loaded above, so oAD
			// is set inside this branch. A positive ActivityCost keeps totalCost nonzero and skips
			// the task roll-up.
			if( dStdWU > 0 && dAPPWO > 0 && totalCost == 0 )
			{
				//--------------------------------
				// Load Cost From Tasks
				//--------------------------------
				ITaskDefinitionCollection oTDList = (ITaskDefinitionCollection)oAD.TaskDefnActKey;
				// Each task adds seven resource costs in turn. Every helper resets its own out
				// value to 0 first, so reusing oCost across the calls carries nothing over.
				foreach( ITaskDefinition oTD in oTDList )
				{
					decimal oCost;

					//Calc Labour
					TaskLaborCost(oTD.LaborTasks, dAPPWO, dStdWU, oTD.IsFixedCost, out oCost);
					totalCost += oCost;

					//Calc Vehicle
					TaskVehicleCost(oTD.TaskVehicles, dAPPWO, dStdWU, oTD.IsFixedCost, out oCost);
					totalCost += oCost;

					//Calc FEQ
					TaskFEQCost(oTD.TaskFleetEquUnits, dAPPWO, dStdWU, oTD.IsFixedCost, out oCost);
					totalCost += oCost;

					//Calc PEQ
					TaskPEQCost(oTD.TaskPlantEquUnits, dAPPWO, dStdWU, oTD.IsFixedCost, out oCost);
					totalCost += oCost;

					//Tool
					TaskToolCost(oTD.TaskTools, dAPPWO, dStdWU, oTD.IsFixedCost, out oCost);
					totalCost += oCost;

					//ExtraItems
					TaskExtraItemCost(oTD.TaskExtraItems, dAPPWO, dStdWU, oTD.IsFixedCost, out oCost);
					totalCost += oCost;

					//Contractor
					TaskContractorCost(oTD.TaskContractors, dAPPWO, dStdWU, oTD.IsFixedCost, out oCost);
					totalCost += oCost;



				}//End of Tasks Cost

			}//End Of Final Cost

			// The decimal total is handed back as a double because the callers multiply it by
			// asset counts in double arithmetic.
			costPerUnit = Welririx.Core.Converter.CastToDouble(totalCost);

			return methodStatus;	
		}


		#region Activity Cost Calculation


        public static Result TaskToolCost(ITaskToolCollection oTskToolCol, double APPWO, double SWU, bool bIsFixed, out decimal cost)
        {
            // All the task cost helpers follow the same pattern. For a fixed-cost task the
            // per-unit quantity is usage times quantity divided by APPWO; otherwise it is divided
            // by SWU. The quantity is then priced at the resource rate and summed. Example:
            // StandardUsage 2, QuantityRequired 3, SWU 4 and not fixed give 1.5, which at a Rate
            // of 20 adds 30. The return value is always Success; the sum comes back through cost,
            // which is 0 for an empty collection.
            Result result = Result.Success;
            cost = 0;
            foreach (ITaskTool oTskTool in oTskToolCol)
            {
                double quantity;
                if (bIsFixed)
                {
                    quantity = (1.0 / APPWO) * oTskTool.StandardUsage * oTskTool.QuantityRequired;
                }
                else
                {
                    quantity = oTskTool.StandardUsage * oTskTool.QuantityRequired / SWU * 1.0;
                }
                // The double quantity passes through its string form into decimal so that it can
                // be multiplied by the decimal rate.
                cost += decimal.Parse(quantity.ToString()) * oTskTool.Tool.Rate;

            }

            return result;
        }

        /*************************************************************************/

        public static Result TaskExtraItemCost(ITaskExtraItemCollection oTskXtraCol, double APPWO, double SWU, bool bIsFixed, out decimal cost)
        {
            // Uses the same per-unit formula as the tool cost, with StandardUsageTime and the
            // extra item's Rate. Example: fixed, with APPWO 5, StandardUsageTime 10 and
            // QuantityRequired 1, gives a quantity of 2.
            Result result = Result.Success;
            cost = 0;

            foreach (ITaskExtraItem oTskXtra in oTskXtraCol)
            {
                double quantity;
                if (bIsFixed)
                {
                    quantity = (1.0 / APPWO) * oTskXtra.StandardUsageTime * oTskXtra.QuantityRequired;
                }
                else
                {
                    quantity = oTskXtra.StandardUsageTime * oTskXtra.QuantityRequired / SWU * 1.0;
                }
                cost += decimal.Parse(quantity.ToString()) * oTskXtra.ExtraItem.Rate;


            }

            return result;
        }

        /*************************************************************************/

        public static Result TaskContractorCost(ITaskContractorCollection oTskContCol, double APPWO, double SWU, bool bIsFixed, out decimal cost)
        {
            // Contractors have no quantity factor; only StandardUsageHours is divided by APPWO or
            // SWU. Example: 12 hours with SWU 6 and not fixed give 2, priced at the contractor's
            // own Rate rather than a linked resource's rate.
            Result result = Result.Success;
            cost = 0;

            foreach (ITaskContractor oTskCont in oTskContCol)
            {
                double quantity;
                if (bIsFixed)
                {
                    quantity = (1.0 / APPWO) * oTskCont.StandardUsageHours;
                }
                else
                {
                    quantity = oTskCont.StandardUsageHours / SWU * 1.0;
                }
                cost += decimal.Parse(quantity.ToString()) * oTskCont.Rate;


            }

            return result;
        }

        /*************************************************************************/

        public static Result TaskLaborCost(ITaskLaborCollection oTskLbrCol, double APPWO, double SWU, bool bIsFixed, out decimal cost)
        {
            // Labour uses StandardCompletionHours times RequiredQuantity, priced at the job
            // classification's HourlyRate. Example: 4 hours for 2 workers with SWU 8 and not fixed
            // give 1 hour per unit, adding 30 at an hourly rate of 30. The same task fixed with
            // APPWO 5 gives 1.6 hours and adds 48.
            Result result = Result.Success;
            cost = 0;

            foreach (ITaskLabor oTskLbr in oTskLbrCol)
            {
                double quantity;
                if (bIsFixed)
                {
                    quantity = (1.0 / APPWO) * oTskLbr.StandardCompletionHours * oTskLbr.RequiredQuantity;
                }
                else
                {
                    quantity = oTskLbr.StandardCompletionHours * oTskLbr.RequiredQuantity / SWU * 1.0;
                }
                cost += decimal.Parse(quantity.ToString()) * oTskLbr.JobClassification.HourlyRate;

            }

            return result;
        }

        /*************************************************************************/

        public static Result TaskVehicleCost(ITaskVehicleCollection oTskVehCol, double APPWO, double SWU, bool bIsFixed, out decimal cost)
        {
            // Vehicles are priced at the rate of the required vehicle type, using usage time times
            // quantity with the same fixed or per-unit split.
            Result result = Result.Success;
            cost = 0;

            foreach (ITaskVehicle oTskVeh in oTskVehCol)
            {

                double quantity;
                if (bIsFixed)
                {
                    quantity = (1.0 / APPWO) * oTskVeh.StandardUsageTime * oTskVeh.QuantityRequired;
                }
                else
                {
                    quantity = oTskVeh.StandardUsageTime * oTskVeh.QuantityRequired / SWU * 1.0;
                }

                cost += decimal.Parse(quantity.ToString()) * oTskVeh.RequiredVehicleType.Rate;


            }

            return result;
        }

        /*************************************************************************/

        public static Result TaskFEQCost(ITaskFleetEquipmentCollection oTskFEQCol, double APPWO, double SWU, bool bIsFixed, out decimal cost)
        {
            // Fleet equipment is priced at its equipment type's Rate, using the shared quantity
            // formula.
            Result result = Result.Success;
            cost = 0;

            foreach (ITaskFleetEquipment oTskFEQ in oTskFEQCol)
            {
                double quantity;
                if (bIsFixed)
                {
                    quantity = (1.0 / APPWO) * oTskFEQ.StandardUsageTime * oTskFEQ.QuantityRequired;
                }
                else
                {
                    quantity = oTskFEQ.StandardUsageTime * oTskFEQ.QuantityRequired / SWU * 1.0;
                }

                cost += decimal.Parse(quantity.ToString()) * oTskFEQ.EquipmentType.Rate;
            }

            return result;
        }

        /*************************************************************************/

        public static Result TaskPEQCost(ITaskPlantEquipmentCollection oTskPEQCol, double APPWO, double SWU, bool bIsFixed, out decimal cost)
        {
            // Plant equipment mirrors the fleet equipment cost and is priced at its own equipment
            // type's Rate.
            Result result = Result.Success;
            cost = 0;

            foreach (ITaskPlantEquipment oTskPEQ in oTskPEQCol)
            {
                double quantity;

                if (bIsFixed)
                {
                    quantity =(1.0 / APPWO) * oTskPEQ.StandardUsageTime * oTskPEQ.QuantityRequired;
                }
                else
                {
                    quantity = oTskPEQ.StandardUsageTime * oTskPEQ.QuantityRequired / SWU * 1.0;
                }

                cost += decimal.Parse(quantity.ToString()) * oTskPEQ.EquipmentType.Rate;
            }

            return result;
        }
		
		#endregion Activity Cost Calculation

		#region Get AverageLOS

		/// <summary>
		/// Get Min and Max LOS for specific asset type and index.
		/// </summary>
		/// <param name="iAssetType">Asset Type Key</param>
		/// <param name="sInspIndex">Inspection Index Name</param>
		/// <param name="minLOS">Out parameter - Asset Min LOS</param>
		/// <param name="maxLOS">Out parameter - Asset Max LOS</param>
		/// <returns>Result</returns>
		public Result GetMinMaxLOS(int iAssetType, string sInspIndex, out double minLOS, out double maxLOS)
		{ 	
			// The range stays at 0 to 10 when the component can't be created or no inspection
			// index matches the asset type and index name; otherwise LowRange and HighRange
			// replace it. Callers use minLOS as the floor for deteriorated values and maxLOS as
			// the value a repaired asset is raised to.
			Result methodStatus = Result.Success; 
			minLOS = 0;
			maxLOS = 10;

			IAssetInspectionIndex oAII = (IAssetInspectionIndex)NewComponent("Welririx.AssetManagement.AssetInspectionIndex");

			if( oAII != null )
			{
				DBOperativeCollection DBOpColl = new DBOperativeCollection();
				DBOpColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionIndex.AssetType.AssetType", ComparisonOperator.Equal, (object)iAssetType));
				DBOpColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetInspectionIndex.InspectionIndex", ComparisonOperator.Equal, (object)sInspIndex));

				methodStatus += oAII.Load(DBOpColl);
				if( methodStatus.IsSuccess && !methodStatus.IsNoDataFound )
				{
					minLOS = Welririx.Core.Converter.CastToDouble(oAII.LowRange);
					maxLOS = Welririx.Core.Converter.CastToDouble(oAII.HighRange);
				}
			}

			return methodStatus;
		}


		/// <summary>
		/// Get arraylist of assets within criteria set up.
		/// </summary>
		/// <param name="oAG">Asset Group </param>
		/// <param name="iAssetType"></param>
		/// <param name="sUnitType"></param>
		/// <param name="minLOS"></param>
		/// <param name="deteriorationRate"></param>
		/// <param name="calculationDate"></param>
		/// <param name="alAssets"></param>
		/// <returns></returns>
		public Result GetListOfAssets( IAssetGroup oAG , int iAssetType, string sUnitType, double minLOS, double deteriorationRate, 
												DateTime calculationDate, string indexName, out ArrayList alAssets)
		{	
			// Builds one row for each asset in the group that matches the asset type and unit type
			// and has an inspection history entry for the index on or before the calculation date.
			// Each row is a four-item list: current LOS, asset key, the same LOS again, and group
			// item key. The budget calculations later overwrite item 0 with maxLOS, so item 2
			// keeps the value computed here.
			Result methodStatus = Result.Success; 
			DateTime lastInspectionDate = DateTime.Today;
			alAssets = new ArrayList();

			// A null-default date means now, so callers may pass a project's unset CalculationDate
			// straight through.
			if( calculationDate == NullDefault.DateTimeDefault )
			{
				calculationDate = ServerApplication.GetDateNow();
			}

		
			foreach( IAssetGroupItem oAGI in oAG.GroupAssets )
			{							
				//---------------------------------
				// Asset exists in this AssetGroup
				//---------------------------------
				bool bAssetAdded = false;

				// Asset type 100 is handled separately because its unit type is checked on the
				// loaded roadway's definition, not on the group item's UnitType. In both branches
				// an empty sUnitType accepts every asset of the type.
				if( oAGI.Asset.AssetType.AssetType == iAssetType && iAssetType == 100 ) //Roadway
				{	
					if( sUnitType.Length == 0 ) //No Unit Type
					{	
						bAssetAdded = true;
					}
					else
					{	
						//If unittype, need to check if Roadway matches (could be one of many types under System Roadway type)
						IRoadway oAsset = (IRoadway)NewComponent("Welririx.AssetManagement.Roadway.Roadway");
						if( oAsset != null )
						{
							oAsset.AssetKey = oAGI.Asset.AssetKey;
							methodStatus += oAsset.LoadByKey();
							if( methodStatus.IsSuccess && !methodStatus.IsNoDataFound )
							{
								if( oAsset.RoadwayDefinition.RoadwayType == sUnitType )
								{	
									bAssetAdded = true;
								}
							}
						}
					}
				}
				else if( oAGI.Asset.AssetType.AssetType == iAssetType ) //All other types
				{	
					if( oAGI.Asset.UnitType == sUnitType || sUnitType.Length == 0 )
					{	
						bAssetAdded = true;
					}
				}

				//---------------------------------------				
				// Calculate Asset LOS
				//---------------------------------------				
				if( bAssetAdded )
				{	
					// NegativeInfinity marks that no history was found; a row is added only after
					// a real inspection reading replaces it.
					double dAssetLOS = double.NegativeInfinity;
					
					string sMoniker = GetIndexHistoryMoniker(iAssetType);
					// The history moniker must contain a dot after position 7. The text from
					// position 7 up to the last dot names the component used in the filters, and
					// the text after the last dot names the object whose columns are filtered.
					int iDotIndex = sMoniker.LastIndexOf(".");
					string AssetComponent = sMoniker.Substring(7, iDotIndex - 7);
					string AssetObject = sMoniker.Substring(iDotIndex + 1);

					int iAssetInspIndex = 0;					
					//GetIndexKey
					IAssetInspectionIndex oAII = (IAssetInspectionIndex)NewComponent("Welririx.AssetManagement.AssetInspectionIndex");
					if( oAII != null )
					{		
						oAII.AssetType.AssetType = iAssetType;
						oAII.InspectionIndex = indexName; 
						methodStatus += oAII.LoadByID();
						if( methodStatus.IsSuccess )
						{
							iAssetInspIndex = oAII.InspectionIndexKey;
						}
					}


					//Calc
					IComponentCollection oAssetHist = (IComponentCollection)NewComponent(sMoniker + "Collection");
					// Index keys of 0 and 1 count as not found, and a failed status from the
					// lookups above also skips the history load.
					if ( iAssetInspIndex > 1 && oAssetHist != null && methodStatus.IsSuccess )
					{
						DBOperativeCollection DBOpColl = new DBOperativeCollection();
						string sCol = AssetObject + ".Index";
						DBOpColl.Add( new IDOperativeByCommonID(AssetComponent, sCol, ComparisonOperator.Equal, (object)iAssetInspIndex));
						sCol = AssetObject + ".InspectionDate";
						DBOpColl.Add( new IDOperativeByCommonID(AssetComponent, sCol, ComparisonOperator.LessEqual, (object)calculationDate));
						sCol = AssetObject + ".Asset.AssetKey";
						DBOpColl.Add( new IDOperativeByCommonID(AssetComponent, sCol, ComparisonOperator.Equal, (object)oAGI.Asset.AssetKey));
																		
						// This status is assigned rather than added, so it replaces whatever was
						// accumulated earlier in the method.
						methodStatus = oAssetHist.Load(DBOpColl);
						if( methodStatus.IsSuccess && !methodStatus.IsNoDataFound )
						{
							// The first entry is the starting point; the loop then keeps the entry
							// with the strictly latest InspectionDate, so on equal dates the
							// earlier entry in the collection is kept.
							object oIndex = oAssetHist[0].GetProperty( "IndexValue" );
							object oInspectionDate = oAssetHist[0].GetProperty( "InspectionDate" );
							DateTime lastInspDate = NullDefault.DateTimeDefault;
							if( oInspectionDate is DateTime )
							{
								lastInspDate = DateTime.Parse(oInspectionDate.ToString());
							}
						
							foreach( IComponent oIndHistory in oAssetHist )
							{	
								oInspectionDate = oIndHistory.GetProperty( "InspectionDate" );
								if( oInspectionDate is DateTime )
								{
									DateTime inspDate = DateTime.Parse(oInspectionDate.ToString());
									if( inspDate > lastInspDate )
									{
										lastInspDate = inspDate;
										oIndex = oIndHistory.GetProperty( "IndexValue" );
									}
								}

							}
							// lastInspectionDate is declared outside the loop, but it is only read
							// below when this pass set dAssetLOS, and that happens together with
							// this assignment.
							lastInspectionDate = lastInspDate;
							dAssetLOS = Welririx.Core.Converter.CastToDouble(oIndex);					
						}
					}

					
					
					if( dAssetLOS != double.NegativeInfinity )
					{	
						// Condition falls linearly with the elapsed whole days. Example: an index
						// value of 8, a deterioration rate of 1.5 per year and 730 days since
						// inspection give 8 - 3 = 5. A result below minLOS is raised to minLOS.
						TimeSpan ts = calculationDate - lastInspectionDate;
						double dDetRate = deteriorationRate * (Welririx.Core.Converter.CastToDouble(ts.Days) / 365.0);
						dAssetLOS = dAssetLOS - dDetRate;
						if( dAssetLOS < minLOS )
						{
							dAssetLOS = minLOS;
						}
						ArrayList alTemp = new ArrayList();
						alTemp.Add(dAssetLOS);
						alTemp.Add(oAGI.Asset.AssetKey);
						alTemp.Add(dAssetLOS);
						alTemp.Add(oAGI.GroupItemKey);
						alAssets.Add(alTemp);
					}//Calc Done
					
				}//End of if Asset added
			
			
			}//End Of Asset List		


			return methodStatus;
		}


		/// <summary>
		/// Sort passed array list in ascending order
		/// </summary>
		/// <param name="alAssets"></param>
		/// <returns></returns>
		public Result SortAssetsByLOS(ref ArrayList alAssets)
		{	
			// Sorts the rows in place, ascending by item 0, using a bubble sort of Count passes
			// over adjacent pairs. Rows swap only on a strict greater-than, so rows with equal LOS
			// keep their order. Values are compared as decimals parsed from their string form.
			// Example: 5, 2, 7 becomes 2, 5, 7 after the first pass. The ascending order lets the
			// budget methods repair the worst assets first.
			Result methodStatus = Result.Success; 

			for( int j = 0; j < alAssets.Count; j++ )
			{
				for(int i = 1; i < alAssets.Count; i++)
				{
					ArrayList alRow = (ArrayList)alAssets[i-1];				
					decimal iLOSx = decimal.Parse(alRow[0].ToString());

					ArrayList alRowCh = (ArrayList)alAssets[i];
					decimal iLOSy = decimal.Parse(alRowCh[0].ToString());

					if( iLOSx > iLOSy)
					{
						alAssets[i] = alRow;
						alAssets[i-1] = alRowCh;				
					}
				}
			}

			return methodStatus;
		}


		/// <summary>
		/// Calculate Average LOS from array list.
		/// </summary>
		/// <param name="alAssets">ArrayList</param>
		/// <param name="averageLOS">Average</param>
		/// <returns>Result</returns>
		public Result CalculateAverageLOS(ArrayList alAssets, out double averageLOS )
		{
			// Averages item 0 of every row, so the result includes any values the caller has
			// already raised to maxLOS. An empty list gives 0 instead of dividing by zero.
			Result methodStatus = Result.Success;

			int iAssestNumber = alAssets.Count;
			double totalAssetLOS = 0;
			averageLOS = 0;

			for( int i = 0; i < iAssestNumber; i++ )
			{
				ArrayList alRow = (ArrayList)alAssets[i];
				totalAssetLOS = totalAssetLOS + Welririx.Core.Converter.CastToDouble(alRow[0]);
			}

			if( iAssestNumber > 0 )
			{
				averageLOS = totalAssetLOS / Welririx.Core.Converter.CastToDouble(iAssestNumber);
			}

			return methodStatus;
		}

		#endregion Get AverageLOS

		#region Required Budget

		/// <summary>
		/// Copy values from one arraylist into another
		/// </summary>
		/// <param name="alSrc">Source</param>
		/// <param name="alDst">Destination</param>
		/// <returns>Result</returns>
		public Result CopyArrayList(ArrayList alSrc, ref ArrayList alDst)
		{		
			// Each row gets a new inner list holding the same elements, so writing item 0 of a
			// copied row leaves the source row unchanged. Rows are appended to alDst, so it should
			// start empty.
			Result methodStatus = Result.Success; 

			for( int i = 0; i < alSrc.Count; i++ )
			{	
				ArrayList alData = (ArrayList)alSrc[i];
				ArrayList alTmp = new ArrayList();
				for( int j = 0; j < alData.Count; j++ )
				{
					alTmp.Add(alData[j]);
				}
				alDst.Add(alTmp);
			}

			return methodStatus;
		}


		/// <summary>
		/// Calculate Required Budget for the project
		/// </summary>
		/// <param name="LOSRecord">Collection of LOS Assets</param>
		/// <param name="calculationDate">Date LOS values were calculated on</param>
		/// <param name="alResult">ArrayList of project calculation</param>
		/// <returns>Result</returns>
		public Result CalculateRequiredBudget(ILOSAsset LOSRecord, DateTime calculationDate, out ArrayList alResult)
		{
			// Counts how many of the worst assets must be raised to maxLOS before the group's
			// average reaches the LOS goal, and prices that count at the repair cost. The result
			// list holds, in this order: LOS asset key, repair count, count of assets below the
			// goal, average before repairs, goal, modified asset rows, and required budget.
			Result methodStatus = Result.Success; 

			alResult = new ArrayList();
			int iAssetType = LOSRecord.AssetType.AssetType;
			string sUnitType = LOSRecord.UnitType;
			double dDetRate= LOSRecord.DeteriorationRate; 
			double dLOSGoal = LOSRecord.LOSGoal;
			double dRepairCost = LOSRecord.RepairCost; 
			
			double maxLOS = 0;
			double minLOS = 0;  
			double dRequiredBudget; 
			int TotalNumOfAssets = 0;
			int iAssestAbovPreferedLOS = 0;

			//-----------------------------
			// Get Min Max LOS
			//-----------------------------
			methodStatus += GetMinMaxLOS( iAssetType, LOSRecord.AssetInspectionIndex.InspectionIndex, out minLOS, out maxLOS);

			//--------------------------------------
			// Get List of assets within set criteria
			//--------------------------------------
			ArrayList alAssets;
			methodStatus += GetListOfAssets( LOSRecord.AssetGroup, iAssetType, sUnitType, minLOS, dDetRate, 
				calculationDate, LOSRecord.AssetInspectionIndex.InspectionIndex, out alAssets );


			//-----------------------------------
			//Load Repair Cost if Activity
			//-----------------------------------
			if( dRepairCost == 0 && LOSRecord.Activity.Length > 1 )
			{
				methodStatus += CalculateCostPerUnit( LOSRecord.Activity, out dRepairCost );
			}

			//-----------------------
			// Sort Assets on LOS 
			//-----------------------
			methodStatus += SortAssetsByLOS(ref alAssets);

            
			//-----------------------
			// Calculate Average
			//-----------------------
			double averageLOS; 
			// Taken before any row is raised, so averageLOS reports the condition with no repairs.
			methodStatus += CalculateAverageLOS(alAssets, out averageLOS);
			
			//-------------------------	
			// Calculate Project - Individual bases	
			//-------------------------
			for( int i = 0; i < alAssets.Count; i++ )
			{
				double tempLOS;
				// The average is taken before this row changes and includes rows raised in earlier
				// passes. Example: LOS 2, 4 and 6 with goal 6 and max 10. Pass one sees an average
				// of 4 and raises the first row; pass two sees (10+4+6)/3 = 6.67 and raises
				// nothing more, so one repair is counted.
				methodStatus += CalculateAverageLOS(alAssets, out tempLOS);
		
				ArrayList alRow = (ArrayList)alAssets[i];
				// Compared with the row's own value before it can be raised; in the example above
				// the rows at 2 and 4 are counted, giving 2.
				if( Welririx.Core.Converter.CastToDouble(alRow[0]) < dLOSGoal )
				{
					iAssestAbovPreferedLOS++;
				}

				//------------------
				//Check for below LOS goal	
				//------------------
				if( tempLOS < dLOSGoal )
				{
					TotalNumOfAssets++;
					//Alter Arraylist value to be maximum LOS (76782b)
					alRow[0] = maxLOS;
				}
			}
		

			
			//------------------------
			// Calculate required budget
			//------------------------		
			dRequiredBudget = Welririx.Core.Converter.CastToDouble(TotalNumOfAssets) * dRepairCost;		


			alResult.Add(LOSRecord.LOSAssetKey);
			alResult.Add(TotalNumOfAssets);
			alResult.Add(iAssestAbovPreferedLOS);
			alResult.Add(averageLOS);
			alResult.Add(LOSRecord.LOSGoal);
			alResult.Add(alAssets);
			alResult.Add(dRequiredBudget);			

			return methodStatus;
		}

		#endregion Required Budget

		#region Budget LOS

		/// <summary>
		/// Calculate Budgeted LOS
		/// </summary>
		/// <param name="LOSRecord">Collection of LOS Assets</param>
		/// <param name="calculationDate">Date LOS values were calculated on</param>
		/// <param name="alResult">ArrayList of LOS Values per asset</param>
		/// <returns>Result</returns>
		public Result CalculateBudgetedLOS(ILOSAsset LOSRecord, DateTime calculationDate, out ArrayList alResult)
		{
			// Works the other way round from CalculateRequiredBudget. The budget divided by the
			// repair cost gives how many of the worst assets can be raised to maxLOS, and the
			// method reports the average this produces. A copy of the rows runs the same
			// goal-driven loop to price what reaching the goal would cost. The result list holds
			// key, funded count, below-goal count, average before repairs, budgeted average,
			// modified rows, and goal budget.
			Result methodStatus = Result.Success;

			ArrayList alAssets;	

			int iAssetType = LOSRecord.AssetType.AssetType;
			double dRepairCost = LOSRecord.RepairCost;
			double dBudget = LOSRecord.Budget;
			double maxLOS;
			double minLOS;
			int iTotalAssetsPerBudget = 0;
			double fNumberOfAssets = 0;
			double resultBudget;
			int iAssestAbovPreferedLOS = 0;
			double averageLOS = 0;
			double budgetedAverageLOS;
			int iAffected = 0;


			//-----------------------------
			// Get Min Max LOS
			//-----------------------------
			methodStatus += GetMinMaxLOS( iAssetType, LOSRecord.AssetInspectionIndex.InspectionIndex, out minLOS, out maxLOS);
           

			//-----------------------
			//Load Repair Cost if Activity
			//-----------------------
			if( dRepairCost == 0 && LOSRecord.Activity.Length > 1 )
			{
				methodStatus += CalculateCostPerUnit( LOSRecord.Activity, out dRepairCost );
			}			


			//----------------------------------------
			// Get List of assets within set criteria
			//----------------------------------------
			if( dRepairCost != 0 )
			{
				fNumberOfAssets = dBudget / dRepairCost;
			}
			iTotalAssetsPerBudget = Welririx.Core.Converter.CastToInt(fNumberOfAssets);

			methodStatus += GetListOfAssets( LOSRecord.AssetGroup, iAssetType, LOSRecord.UnitType, minLOS, LOSRecord.DeteriorationRate, 
											calculationDate, LOSRecord.AssetInspectionIndex.InspectionIndex, out alAssets );
			methodStatus += SortAssetsByLOS(ref alAssets);
			methodStatus += CalculateAverageLOS(alAssets, out averageLOS);	


			// The copy lets the goal loop raise its rows independently of the budget repairs made
			// to alAssets in the same pass.
			ArrayList alAssetsDuplicated = new ArrayList();	
			methodStatus += CopyArrayList( alAssets, ref alAssetsDuplicated );
			
			
			//-------------------------	
			// Calculate Project		
			//-------------------------
			for( int i = 0; i < alAssets.Count; i++ )
			{
				ArrayList alRow = (ArrayList)alAssets[i];
				
				if( Welririx.Core.Converter.CastToDouble(alRow[0]) < LOSRecord.LOSGoal )
				{
					iAssestAbovPreferedLOS++;
				}
								
				// Rows are sorted ascending, so the first iTotalAssetsPerBudget rows are the worst
				// assets the budget pays for.
				if( i < iTotalAssetsPerBudget ) //Budgeted assessts
				{
					//----------------------
					//Budget Repaired
					//----------------------
					alRow[0] = maxLOS;					
				}
				
				double tempBudget;
				// Applies the same greedy rule as CalculateRequiredBudget to the copy: while the
				// copy's average is below the goal, this row is raised and counted. resultBudget
				// is therefore the cost of reaching the goal, independent of dBudget.
				methodStatus += CalculateAverageLOS(alAssetsDuplicated, out tempBudget);
				if( tempBudget < LOSRecord.LOSGoal )
				{
					iAffected++;		
					alRow = (ArrayList)alAssetsDuplicated[i];
					alRow[0] = maxLOS;
				}
			}	
			resultBudget = Welririx.Core.Converter.CastToDouble(iAffected) * dRepairCost;
			

			//Round in case asset is out of range
			if( iTotalAssetsPerBudget > alAssets.Count )
			{
				iTotalAssetsPerBudget = alAssets.Count;
			}

			//-------------------------
			// Calculate Budget
			//-------------------------	
			methodStatus += CalculateAverageLOS(alAssets, out budgetedAverageLOS); //Recalc average

			// The positions match CalculateRequiredBudget's list except items 1, 4 and 6, which
			// hold the funded count, the budgeted average and the goal budget. The commands pass
			// the mode string Budget alongside these lists.
			alResult = new ArrayList();
			alResult.Add(LOSRecord.LOSAssetKey);
			alResult.Add(iTotalAssetsPerBudget);
			alResult.Add(iAssestAbovPreferedLOS);
			alResult.Add(averageLOS);
			alResult.Add(budgetedAverageLOS);
			alResult.Add(alAssets);
			alResult.Add(resultBudget);

			return methodStatus;
		}

		#endregion Budget LOS

		#endregion Calculations

		#region Commands

		/// <summary>
		/// Calculate LOSGoal for all assets in collection.
		/// </summary>
		/// <returns>Result</returns>
		public Result CalculateLOSGoalAll()
		{		
			// Runs the required-budget calculation for every LOS asset of the loaded project, then
			// opens the results applet in LOSGoal mode with all the result lists and the date
			// used. A result is kept only while the combined status is a success, and the applet
			// opens only on success.
			Result methodStatus = Result.Success; 

			ArrayList alLOSACollection = new ArrayList();
			ArrayList alResult;
			ILOSProject LOSP = (ILOSProject)CompList.GetByID(m_BO_LOSProject);
			// An unset project date falls back to now, and the same date goes to the results
			// applet so it shows the date the calculation used.
			DateTime calculationDate = LOSP.CalculationDate;
			
			if( calculationDate == NullDefault.DateTimeDefault )
			{
				calculationDate = ServerApplication.GetDateNow();
			}

			if( LOSP != null )
			{				
				foreach( ILOSAsset LOSRecord in LOSP.LOSAssets )
				{
					methodStatus += CalculateRequiredBudget(LOSRecord, calculationDate, out alResult);
					if( methodStatus.IsSuccess )
					{
						alLOSACollection.Add(alResult);					
					}
				}				
			}


			//
			//	Open LOS Results page
			//
			if( methodStatus.IsSuccess )
			{
				methodStatus += CallChildApplet("Welririx.AssetManagement.LOSResultsApplet", null, new object[]{ alLOSACollection, "LOSGoal", calculationDate});
			}


			return methodStatus;
		}


		/// <summary>
		/// Calcluate LOSGoal for all selected Grid rows.
		/// </summary>
		/// <returns></returns>
		public Result CalculateLOSGoalSelected()
		{		
			// Handles only the grid's selected rows. Each row's gcLOSKey is loaded into a new LOS
			// asset record and passed to CalculateRequiredBudget. Keys of 0 and 1 are skipped, and
			// the first load failure stops the loop.
			Result methodStatus = Result.Success; 
			int iLOSKey = 0;
			ArrayList alLOSACollection = new ArrayList();
			ArrayList alResult;
			DateTime calculationDate = ServerApplication.GetDateToday();
			ILOSProject LOSP = (ILOSProject)CompList.GetByID(m_BO_LOSProject);			
			if( LOSP != null )
			{
				calculationDate = LOSP.CalculationDate;
			}
		
			
			GridState oGS = (GridState)GetControlValueContaining("gdAssets");
			if( oGS != null )
			{
				if( oGS.SelectedRows.Count > 0 )
				{
					foreach( GridState.GridRow gRow in oGS.SelectedRows )
					{												
						iLOSKey = Welririx.Core.Converter.CastToInt(gRow.Cells["gcLOSKey"].Value);
						if(iLOSKey > 1)
						{
							ILOSAsset LOSRecord = (ILOSAsset)NewComponent("Welririx.Planning.LOSAsset");
							if( LOSRecord != null )
							{
								LOSRecord.LOSAssetKey = iLOSKey;
								methodStatus += LOSRecord.LoadByKey();
								if( !methodStatus.IsSuccess )
								{
									break;
								}
								// The project's date is passed as it is; GetListOfAssets turns a
								// null-default date into now, while the results applet receives
								// calculationDate.
								methodStatus += CalculateRequiredBudget(LOSRecord, LOSP.CalculationDate, out alResult);
								if( methodStatus.IsSuccess )
								{
									alLOSACollection.Add(alResult);					
								}

							}//End If LOthRecord is created
						}//End If iLOSKey selected properaly
					}//End Of Seelected rows loop
				}
			}
					
			//
			//	Open LOS Results page
			//
			if( methodStatus.IsSuccess )
			{
				methodStatus += CallChildApplet("Welririx.AssetManagement.LOSResultsApplet", null, new object[]{ alLOSACollection, "LOSGoal", calculationDate});
			}


			return methodStatus;
		}


		/// <summary>
		/// Calculate Budget LOS for all calculateable asss.
		/// </summary>
		/// <returns>Result</returns>
		public Result CalculateBudgetAll()
		{		
			// Budget counterpart of CalculateLOSGoalAll: every LOS asset of the project goes
			// through CalculateBudgetedLOS, and the results applet opens in Budget mode.
			Result methodStatus = Result.Success; 

			ArrayList alLOSACollection = new ArrayList();
			ArrayList alResult;
			ILOSProject LOSP = (ILOSProject)CompList.GetByID(m_BO_LOSProject);
			DateTime calculationDate = LOSP.CalculationDate;
			
			if( calculationDate == NullDefault.DateTimeDefault )
			{
				calculationDate = ServerApplication.GetDateNow();
			}

			if( LOSP != null )
			{				
				foreach( ILOSAsset LOSRecord in LOSP.LOSAssets )
				{
					methodStatus += CalculateBudgetedLOS(LOSRecord, calculationDate, out alResult);
					if( methodStatus.IsSuccess )
					{
						alLOSACollection.Add(alResult);					
					}
				}				
			}
					
			//
			//	Open LOS Results page
			//
			if( methodStatus.IsSuccess )
			{
				methodStatus += CallChildApplet("Welririx.AssetManagement.LOSResultsApplet", null, new object[]{ alLOSACollection, "Budget", calculationDate});
			}


			return methodStatus;
		}


		/// <summary>
		/// Calc LOS budget for selected grid rows.
		/// </summary>
		/// <returns>Result</returns>
		public Result CalculateBudgetSelected()
		{		
			// Budget counterpart of CalculateLOSGoalSelected, except that a load failure does not
			// stop the loop and the row keys are not range checked.
			Result methodStatus = Result.Success; 

			ArrayList alLOSACollection = new ArrayList();
			ArrayList alResult;

			DateTime calculationDate = ServerApplication.GetDateNow();
			ILOSProject LOSP = (ILOSProject)CompList.GetByID(m_BO_LOSProject);			
			if( LOSP != null )
			{
				calculationDate = LOSP.CalculationDate;
			}
		
			
			// One record is reused for every selected row; setting LOSAssetKey and calling
			// LoadByKey again reloads it for each row before it is calculated.
			ILOSAsset LOSRecord = (ILOSAsset)NewComponent("Welririx.Planning.LOSAsset");
			GridState oGS = (GridState)GetControlValueContaining("gdAssets");
			if( oGS != null )
			{
				if( oGS.SelectedRows.Count > 0 )
				{
					foreach( GridState.GridRow gRow in oGS.SelectedRows )
					{												
						LOSRecord.LOSAssetKey = Welririx.Core.Converter.CastToInt(gRow.Cells["gcLOSKey"].Value);
						methodStatus += LOSRecord.LoadByKey();
						if( methodStatus.IsSuccess )
						{
							methodStatus += CalculateBudgetedLOS(LOSRecord, calculationDate, out alResult);
							if( methodStatus.IsSuccess )
							{
								alLOSACollection.Add(alResult);					
							}
						}
					}//End Of Seelected rows loop
				}
			}
					

					
			//
			//	Open LOS Results page
			//
			if( methodStatus.IsSuccess )
			{
				methodStatus += CallChildApplet("Welririx.AssetManagement.LOSResultsApplet", null, new object[]{ alLOSACollection, "Budget", calculationDate});
			}


			return methodStatus;
		}





		#endregion Commands

		#region Popups & Helpers	
	
		/// <summary>
		/// Asset Type popup invocation command.
		/// </summary>
		/// <returns>The result of the operation.</returns>
		public Result AssetTypePopup()
		{
			// Opens the generic search over asset types on their description;
			// ReturnFromAssetTypePopup receives the selection.
			Result methodStatus = Result.Success;
			methodStatus += OpenGenericSearchWindow(
				new EventDelegate(ReturnFromAssetTypePopup)
				, true, false, "Welririx.AssetManagement.AssetType", "AssetType.Description"
				);
		
			return methodStatus;	
		}
	
		/// <summary>
		/// Asset Type popup invoked event.
		/// </summary>
		/// <param name="parameters">
		/// GridState containing records selected.
		/// </param>		
		/// <returns>
		/// The result of the operation.
		/// </returns>
		public Result ReturnFromAssetTypePopup(params object[] parameters)
		{
			// Takes the Description of the first selected row and writes it into the asset type
			// cell of gdAssets. No selection, or a first argument that isn't a GridState, leaves
			// the cell unchanged. The grid handlers later resolve this description to an asset
			// type key.
			Result methodStatus = Result.Success;

			if(parameters != null 
				&& parameters.Length > 0
				&& parameters[0] is GridState
				)
			{
				GridState oGridState = (GridState) parameters[0];
				string sAssetType = "";

				if( oGridState.SelectedRows.Count > 0 )
				{
					sAssetType = oGridState.SelectedRows[0].Cells.GetByInternalColumnID("Description").Value.ToString();
				}

				if( sAssetType.Length > 0 )
				{
					methodStatus += SetControlValue("gdAssets!gcAssetType", sAssetType);
				}
			}
			return methodStatus;
		}

		/// <summary>
		/// Unit Type type popup invocation command.
		/// </summary>
		/// <returns>The result of the operation.</returns>
		public Result UnitTypePopup()
		{
			// Resolves the asset type description in the grid to a key, then opens the unit type
			// picker that fits the type. Agency-defined types get a child applet, type 100 gets a
			// roadway search on roadway type, and other system types get a search on their asset
			// component's UnitType.Code. Keys of 0 and 1 open nothing.
			Result methodStatus = Result.Success;
			string sAssetType = (string)GetControlValue("gdAssets!gcAssetType");
			int iAssetType = 0;

			//-------------------------------------------
			// Get Asset Type Key
			//-------------------------------------------			
			IAssetType oTypetType = (IAssetType)NewComponent("Welririx.AssetManagement.AssetType");
			if( oTypetType != null )
			{
				DBOperativeCollection DBOpColl = new DBOperativeCollection();
					DBOpColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetType.Description", ComparisonOperator.Equal, (object)sAssetType));
					methodStatus += oTypetType.Load( DBOpColl );
					if ( methodStatus.IsSuccess )
					{
						iAssetType = oTypetType.AssetType;
					}
			}


			if( iAssetType > 1 )
			{
				// Stored in state because ReturnFromUnitTypePopup runs on a later request and
				// needs the type to read the right returned column; CleanUpStateSettings clears
				// it.
				this.SaveStateValue("_AssetType", iAssetType);

				if( !oTypetType.IsSystemType() ) //System Types
				{
					methodStatus += OpenAgencyAssetUnitTypePopup(iAssetType);
				}
				else
				{				
					if( iAssetType == 100 ) //Asset 100 ( no dynamic query )
					{
						methodStatus += OpenGenericSearchWindow(
							new EventDelegate(ReturnFromUnitTypePopup)
							, true, true, "Welririx.AssetManagement.Roadway.Roadway", "Roadway.RoadwayDefinition.RoadwayType"
							);
					}
					else //All other sytem Assets
					{	
						//Dynamic repository loading
						string sMoniker = BaseClassUtil.GetAssetMonikerFromTypeCode(iAssetType);
						// The text after the last dot of the asset moniker prefixes the search
						// column; when there is no dot, the whole moniker is used.
						string AssetObject = sMoniker.Substring(sMoniker.LastIndexOf(".") + 1);

						methodStatus += OpenGenericSearchWindow(
							new EventDelegate(ReturnFromUnitTypePopup)
							, true, true, sMoniker, AssetObject + ".UnitType.Code"
							);
					}
				}
			}
			return methodStatus;	

		}



		/// <summary>
		/// Wrapper around AgencyUnitTypePopupApplet.
		/// </summary>
		/// <param name="assetType">Associated asset type</param>
		/// <returns></returns>
		public Result OpenAgencyAssetUnitTypePopup(int assetType)
		{	
			// Passes the asset type and the current value of the control that raised the event to
			// the agency unit type applet; OnAgencyAssetUnitTypePopupClosed receives the
			// selection. The status is assigned, so this call's result is what is returned.
			Result methodStatus = Result.Success; 
			string val = (string)GetControlValue(VContext.SourceID);

			methodStatus = CallChildApplet("Welririx.AssetManagement.AgencyDefined.AgencyUnitTypePopupApplet",
				new EventDelegate(OnAgencyAssetUnitTypePopupClosed),
				new object[] { assetType, val });
			
			return methodStatus;
		}

		/// <summary>
		/// Invoked when selection is done in the popup applet.
		/// </summary>
		/// <param name="val">Returned values.</param>
		/// <returns>Result.</returns>
		public Result OnAgencyAssetUnitTypePopupClosed(params object[] val)
		{			
			// Writes the first returned value into the unit type cell of the grid's editor record,
			// using the decorated grid name to find the grid's state.
			Result methodStatus = Result.Success; 
			if (val != null && val.Length>0)
			{
				string gdAssets = GetDecoratedName("gdAssets");
				GridState g = (GridState)GetControlValue(gdAssets);
				g.SetCellValue("_EDITOR_RECORD_", g.Columns["gcUnitType"], val[0].ToString());
			}

			return methodStatus;
		}


		
		/// <summary>
		/// Unit Type popup event.
		/// </summary>
		/// <param name="parameters"></param>
		/// <returns>The result of the operation.</returns>
		public Result ReturnFromUnitTypePopup(params object[] parameters)
		{
			Result methodStatus = Result.Success;
			// The asset type saved by UnitTypePopup decides which column of the first selected row
			// holds the unit type: RoadwayType for type 100, Code otherwise. Only the first
			// selected row is used.
			int iAssetType = Welririx.Core.Converter.CastToInt(GetStateValue("_AssetType"));

			if(parameters != null 
				&& parameters.Length > 0
				)
			{
				GridState oGridState = (GridState)parameters[0];
				if( oGridState.SelectedRows.Count > 0 )
				{
					string sAssetType = "";
					//For 100 UnitKey is resetting to 0, instead use RoadwayType code
					if( iAssetType == 100 ) 
					{
						sAssetType = oGridState.SelectedRows[0].Cells.GetByInternalColumnID("RoadwayType").Value.ToString();
					}
					else
					{
						sAssetType = oGridState.SelectedRows[0].Cells.GetByInternalColumnID("Code").Value.ToString();
					}

					methodStatus += SetControlValue("gdAssets!gcUnitType", sAssetType);

				}
			}
						
			
			return methodStatus;
		}

		/// <summary>
		/// Inspection Index Popup Invocation.
		/// </summary>
		/// <returns>Result</returns>
		public Result InspectionIndexPopup()
		{			
			// Resolves the asset type description the same way as UnitTypePopup and opens the
			// inspection index picker for that type; keys of 0 and 1 open nothing.
			Result methodStatus = Result.Success;
			string sAssetType = (string)GetControlValue("gdAssets!gcAssetType");
			int iAssetType = 0;	

			IAssetType oAT = (IAssetType)NewComponent("Welririx.AssetManagement.AssetType");
			if( oAT != null )
			{
				DBOperativeCollection DBOpColl = new DBOperativeCollection();
					DBOpColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetType.Description", ComparisonOperator.Equal, (object)sAssetType));
					methodStatus += oAT.Load(DBOpColl);
					if( methodStatus.IsSuccess )
					{
						iAssetType = oAT.AssetType;
					}
			}

			if( iAssetType > 1 )
			{				
				methodStatus += CallChildApplet("Welririx.AssetManagement.InspectionIndexPopupApplet",
					new EventDelegate(ReturnFromInspectionIndexPopup),
					new object[]{iAssetType}); 
			}

			return methodStatus;
		}


		/// <summary>
		/// Closed Popup
		/// </summary>
		/// <param name="parameters"></param>
		/// <returns>Result</returns>
		public Result ReturnFromInspectionIndexPopup(params object[] parameters)
		{
			// The picker returns the index name as its first value; it is written into the LOS
			// index cell only when the grid's state can be found.
			Result methodStatus = Result.Success;

			if(parameters != null 
				&& parameters.Length > 0
				)
			{					
				string sIndexName = parameters[0].ToString();
				GridState oGS = (GridState)GetControlValueContaining("gdAssets");
				if( oGS != null )
				{	
					methodStatus += SetControlValue("gdAssets!gcLOSIndex", sIndexName);
				}
			}

			return methodStatus;
		}

		
		/// <summary>
		/// Opens acitvity viewer applet.
		/// </summary>
		/// <param name="oLOSAssetKey"></param>
		/// <returns>Result</returns>
		public Result OpenActivity(object oLOSAssetKey)
		{	
			// Keys that aren't Int32 do nothing. Otherwise the LOS asset is loaded and its
			// activity code is passed to the activity viewer, which opens even if the load reports
			// a failure.
			Result methodStatus = Result.Success;

			if( oLOSAssetKey is Int32 )
			{
				int iLOSAssetKey = Welririx.Core.Converter.CastToInt(oLOSAssetKey);
				ILOSAsset LOSRecord = (ILOSAsset)NewComponent("Welririx.Planning.LOSAsset");
				if( LOSRecord != null )
				{
					LOSRecord.LOSAssetKey = iLOSAssetKey;
					methodStatus += LOSRecord.LoadByKey();
					methodStatus += CallChildApplet("Welririx.WorkManagement.ActivityViewerApplet",
						null,
						new object[]{ LOSRecord.Activity} );
				}
			}
			
			return methodStatus;

		}
		

		/// <summary>
		/// Open asset group
		/// </summary>
		/// <param name="oLOSAssetKey"></param>
		/// <returns></returns>
		public Result OpenAssetGroup(object oLOSAssetKey)
		{		
			// Follows the same flow as OpenActivity, passing the LOS asset's group key to the
			// asset group viewer.
			Result methodStatus = Result.Success;

			if( oLOSAssetKey is Int32 )
			{
				int iLOSAssetKey = Welririx.Core.Converter.CastToInt(oLOSAssetKey);
				ILOSAsset LOSRecord = (ILOSAsset)NewComponent("Welririx.Planning.LOSAsset");
				if( LOSRecord != null )
				{
					LOSRecord.LOSAssetKey = iLOSAssetKey;
					methodStatus += LOSRecord.LoadByKey();
					methodStatus += CallChildApplet("Welririx.AssetManagement.AssetGroupViewerApplet",
						null,
						new object[]{ LOSRecord.AssetGroup.GroupKey} );
				}
			}
	
			return methodStatus;
		}


		/// <summary>
		/// Open Activity search popup.
		/// </summary>
		/// <returns>Result</returns>
		public Result ActivityPopup()
		{
			// Opens the generic search over activity definitions on their code;
			// ReturnFromActivityPopup writes the first selection's code into the activity cell.
			Result methodStatus = Result.Success;
			methodStatus += OpenGenericSearchWindow(
				new EventDelegate(ReturnFromActivityPopup)
				, true, false, "Welririx.WorkManagement.ActivityDefinition", "ActivityDefinition.ActivityCode"
				);
		
			return methodStatus;	
		}

		/// <summary>
		/// Process popup closing.
		/// </summary>
		/// <param name="parameters"></param>
		/// <returns>Result</returns>
		public Result ReturnFromActivityPopup(params object[] parameters)
		{
			Result methodStatus = Result.Success;

			if(parameters != null 
				&& parameters.Length > 0
				&& parameters[0] is GridState
				)
			{
				GridState oGridState = (GridState) parameters[0];

				if( oGridState.SelectedRows.Count > 0 )
				{
					string sActivityCode = oGridState.SelectedRows[0].Cells.GetByInternalColumnID("ActivityCode").Value.ToString();
					methodStatus += SetControlValue("gdAssets!gcActivity", sActivityCode);
				}
			}


			return methodStatus;
		}

		#endregion Popups & Helpers

		#region Grid Controls
		
		/// <summary>
		/// Basic grid row insertion
		/// </summary>
		/// <param name="grid"></param>
		/// <returns>Result</returns>
		protected override Result AddGridRows(GridState grid)
		{			
			// Validates only the first added row, then lets the base class add the rows and
			// rewrites the new LOS asset with the checked asset type, unit type and index key. The
			// base add runs only when the unit type and index are valid and the activity check has
			// set iActivityKey above 1.
			Result methodStatus = Result.Success;
			int iAssetType = 0;
			int iActivityKey = 0;
			bool bIsValid = false;
			string sUnitType = "";
			int iLOSIndexKey = 0;
			string sIndexType = "";

			if (grid.AddedRows.Count > 0)
			{
				GridState.GridRow oRow = grid.AddedRows[0];
				
				//Can only add one at a time possible duplicate				
				string sAssetType = oRow.Cells["gcAssetType"].Value.ToString();
				//-------------------------------------------
				// Get Asset Type Key
				//-------------------------------------------						
				IAssetType oTypetType = (IAssetType)NewComponent("Welririx.AssetManagement.AssetType");
				if( oTypetType != null )
				{
					DBOperativeCollection DBOpColl = new DBOperativeCollection();
					DBOpColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetType.Description", ComparisonOperator.Equal, (object)sAssetType));
					methodStatus += oTypetType.Load( DBOpColl );
					if ( methodStatus.IsSuccess )
					{
						iAssetType = oTypetType.AssetType;
					}
				}


				// Asset type keys of 0 and 1 count as not found; the asset type cell is marked
				// invalid instead of validating the rest of the row.
				if( iAssetType > 1 ) 
				{
					methodStatus += ValidateInput(iAssetType, oRow, out bIsValid, out sUnitType, out sIndexType, out iLOSIndexKey); 
					foreach( GridState.GridRow g in grid.AddedRows )
					{
						// The LOS index column is made read-only once an asset type has been
						// resolved for the added row.
						g.Cells["gcLOSIndex"].Column.ReadOnly = true;
					}
			
				}
				else
				{
					string message = "InvalidAssetType";
					methodStatus += LoadLocalString( ref message, message );
					methodStatus += SetValidationMessage("gdAssets!gcAssetType", message);
				}

				
				string sActCode = oRow.Cells["gcActivity"].Value.ToString();
				// The activity check runs only when everything so far has succeeded. Its LoadByID
				// assigns the status, so the earlier combined result is replaced.
				if( methodStatus.IsSuccess )
				{					
					//activity is not mandatory
					if( sActCode.Length > 0 )
					{
						IActivityDefinition oActivityDeff = (IActivityDefinition)NewComponent("Welririx.WorkManagement.ActivityDefinition");					
						oActivityDeff.ActivityCode = sActCode;
						methodStatus = oActivityDeff.LoadByID();
						if( methodStatus.IsSuccess && !methodStatus.IsNoDataFound )
						{
							iActivityKey = oActivityDeff.ActivityDefinitionKey; 
						}
						else
						{
							string message = "InvalidActivity";
							methodStatus += LoadLocalString( ref message, message );
							methodStatus += SetValidationMessage("gdAssets!gcActivity", message);
						}
					}
					else
					{
						// An empty activity is allowed; 2 is a placeholder that only has to pass
						// the iActivityKey > 1 test below.
						iActivityKey = 2;
					}
					
				}
			}

			//Proceed with added records
			if( bIsValid && iActivityKey > 1 )
			{
				methodStatus += base.AddGridRows(grid);

				//Row is added... work on proper ILOSAsset
				ILOSAssetCollection oLOSAC = (ILOSAssetCollection)grid.DataSource;
				// Key 0 tells UpdateLOSAssetItem to pick the highest LOSAssetKey in the grid's
				// collection, so the row just added is taken to be the one with the highest key.
				methodStatus += UpdateLOSAssetItem(oLOSAC, 0, iAssetType, sUnitType, sIndexType, iLOSIndexKey );
			}
			
			return  methodStatus;	
		}


		/// <summary>
		/// Basic grid row update logic.
		/// </summary>
		/// <param name="gs"></param>
		/// <returns>Result</returns>
		protected override Result UpdateGridRows(GridState gs)
		{			
			// Mirrors AddGridRows for the first updated row, but requires an existing gcLOSKey
			// above 1 and passes it on, so UpdateLOSAssetItem updates that exact record.
			// ValidateInput runs even when the asset type did not resolve, so unit type and index
			// messages can appear together with the asset type message.
			Result methodStatus = Result.Success;
			int iLOSKey = 0;
			int iAssetType = 0;
			int iActivityKey = 0;
			bool bIsValid = false;
			string sUnitType = "";
			int iLOSIndexKey = 0;
			string sIndexType = "";

			if (gs.UpdatedRows.Count > 0)
			{
				GridState.GridRow oRow = gs.UpdatedRows[0];
				iLOSKey = Welririx.Core.Converter.CastToInt(oRow.Cells["gcLOSKey"].Value);

				string sAssetType = oRow.Cells["gcAssetType"].Value.ToString();
			
				//-------------------------------------------
				// Get Asset Type Key
				//-------------------------------------------						
				IAssetType oTypetType = (IAssetType)NewComponent("Welririx.AssetManagement.AssetType");
				if( oTypetType != null )
				{
					DBOperativeCollection DBOpColl = new DBOperativeCollection();
						DBOpColl.Add(new IDOperativeByCommonID("AssetManagement", "AssetType.Description", ComparisonOperator.Equal, (object)sAssetType));
						methodStatus += oTypetType.Load( DBOpColl );
						if ( methodStatus.IsSuccess )
						{
							iAssetType = oTypetType.AssetType;
						}

					methodStatus += ValidateInput(iAssetType, oRow, out bIsValid, out sUnitType, out sIndexType, out iLOSIndexKey ); 
					if( iAssetType < 2 )
					{
						string message = "InvalidAssetType";
						methodStatus += LoadLocalString( ref message, message );
						methodStatus += SetValidationMessage("gdAssets!gcAssetType", message);			
					}
				}
				
				string sActCode = oRow.Cells["gcActivity"].Value.ToString();
				//activity is not mandatory
				if( sActCode.Length > 0 )
				{
					IActivityDefinition oActivityDeff = (IActivityDefinition)NewComponent("Welririx.WorkManagement.ActivityDefinition");
					// If the status has already failed, the activity is not looked up,
					// iActivityKey stays 0, and the update below is skipped.
					if( oActivityDeff != null && methodStatus.IsSuccess )
					{
						oActivityDeff.ActivityCode = sActCode;
						methodStatus = oActivityDeff.LoadByID();
						if( methodStatus.IsSuccess && !methodStatus.IsNoDataFound )
						{
							iActivityKey = oActivityDeff.ActivityDefinitionKey; 
						}
						else
						{
							string message = "InvalidActivity";
							methodStatus += LoadLocalString( ref message, message );
							methodStatus += SetValidationMessage("gdAssets!gcActivity", message);
						}
					}
				}
				else
				{
					iActivityKey = 2;
				}
				
			}

			//Proceed with edited records
			if( iLOSKey > 1 )
			{
				if( bIsValid && iActivityKey > 1 )
				{
					methodStatus += base.UpdateGridRows(gs);

					//Row is updated... update ILOSAsset	
					ILOSAssetCollection oLOSAC = (ILOSAssetCollection)gs.DataSource;
					methodStatus += UpdateLOSAssetItem(oLOSAC, iLOSKey, iAssetType, sUnitType, sIndexType, iLOSIndexKey );
				}
			}
			
			return  methodStatus;			
		}



		/// <summary>
		/// Update Activity or add new depend on passed values.
		/// </summary>
		/// <param name="oLOSAC"></param>
		/// <param name="iLOSKey"></param>
		/// <returns>Result</returns>
		public Result UpdateLOSAssetItem(ILOSAssetCollection oLOSAC, int iLOSKey, int iAssetType, string sUnitType, string sIndexType, int iIndexKey )
		{
			// Updates one LOS asset in the collection: the one whose key is iLOSKey, or the one
			// with the highest key when iLOSKey is below 2. That record is reloaded, given the
			// asset type, unit type and inspection index key, and saved in a named transaction
			// that commits on success and rolls back on failure. A null collection or no matching
			// key changes nothing.
			Result methodStatus = Result.Success;

			if( oLOSAC != null )
			{

				// Keys of 0 and 1 are treated as no key; the scan starts from that value, so any
				// real key above it wins.
				if( iLOSKey < 2 ) //Find highest
				{
					foreach( ILOSAsset oLOSAsset in oLOSAC )
					{
						if( oLOSAsset.LOSAssetKey > iLOSKey )
						{
							iLOSKey = oLOSAsset.LOSAssetKey;
						}
					}
				}

				foreach( ILOSAsset oLOSAsset in oLOSAC )
				{
					if( oLOSAsset.LOSAssetKey == iLOSKey )
					{
						methodStatus += oLOSAsset.LoadByKey();
						if( methodStatus.IsSuccess && !methodStatus.IsNoDataFound )
						{
							oLOSAsset.AssetType.AssetType = iAssetType;
							oLOSAsset.UnitType = sUnitType;
							oLOSAsset.AssetInspectionIndex.InspectionIndexKey = iIndexKey;

							methodStatus += oLOSAsset.BeginTransaction("SP_UPDT_LOSASSET");
							if( methodStatus.IsSuccess )
							{
								methodStatus += oLOSAsset.Update();
								if( methodStatus.IsSuccess)
								{
									methodStatus += oLOSAsset.CommitTransaction("SP_UPDT_LOSASSET");
								}
								else
								{
									methodStatus += oLOSAsset.RollBackTransaction("SP_UPDT_LOSASSET");
								}
							}

						}
					}
				}
			}

			return methodStatus;
		}


		/// <summary>
		/// Validate grid input data.
		/// </summary>
		/// <param name="iAssetType"></param>
		/// <param name="gRow"></param>
		/// <returns>Result</returns>
		public Result ValidateInput(int iAssetType, GridState.GridRow gRow, out bool isValid, out string ValidatedUnitType, out string ValidatedIndexType, out int ValidatedIndexKey )
		{
			// Checks the row's inspection index and unit type against the asset type and sets
			// isValid only when both pass. An empty or blank unit type counts as valid, and
			// ValidatedUnitType then comes back empty from ValidateUnitType. Each failing field
			// gets its own validation message on its grid cell.
			Result methodStatus = Result.Success;
			isValid = false;
			bool bUnitTypeValid = false;
			bool bInspIndexValid = false;
			
			#region Get Empty Values

			//Check we have values
			string sUnitType = gRow.Cells["gcUnitType"].Value.ToString();
			string sInspectionIndex = gRow.Cells["gcLOSIndex"].Value.ToString();
			// These initial values are always overwritten by the two validation calls below, which
			// assign all three outputs.
			ValidatedUnitType = sUnitType;
			ValidatedIndexKey = 0;
			ValidatedIndexType = sInspectionIndex;

			#endregion Get Empty Values
			
			#region Get Valid Input            

			methodStatus += ValidateInspectionIndex(iAssetType, sInspectionIndex, out bInspIndexValid, 
				out ValidatedIndexType, out ValidatedIndexKey); 

			methodStatus += ValidateUnitType(iAssetType, sUnitType, out bUnitTypeValid, 
				out ValidatedUnitType ); 

            // The value is trimmed, so a unit type of only spaces is also treated as not given,
            // even though ValidateUnitType looked it up and failed.
            if (sUnitType.Trim().Length == 0)
            {
                bUnitTypeValid = true;
            }
			
            if (bUnitTypeValid)
            {
                if (bInspIndexValid)
                {
                    isValid = true;
                }
            }

            if (!bInspIndexValid)
            {
                string message = "InvalidLOSIndex";
                methodStatus += LoadLocalString(ref message, message);
                methodStatus += SetValidationMessage("gdAssets!gcLOSIndex", message);
            }

            if (!bUnitTypeValid)
            {
                string message = "InvalidUnitType";
                methodStatus += LoadLocalString(ref message, message);
                methodStatus += SetValidationMessage("gdAssets!gcUnitType", message);
            }

			#endregion Get Valid Input

			return methodStatus;
		}

		#endregion Grid Controls

		#region Get Unit Key and failed validation

		/// <summary>
		/// Validate Inspection Index name, and return key.
		/// </summary>
		/// <param name="inspIndex"></param>
		/// <param name="isValid"></param>
		/// <returns></returns>
		public Result ValidateInspectionIndex(int iAssetType, string inspIndex, out bool isValid, out string ValidatedIndex, out int ValidatedIndexKey )
		{
			// Looks up the index by asset type and name. isValid is true only when the load
			// succeeds and finds data, and then the stored name and key are returned; otherwise
			// the outputs stay empty and 0.
			Result methodStatus = Result.Success;
			isValid = false;
			ValidatedIndex = "";
			ValidatedIndexKey = 0;

			IAssetInspectionIndex oAII = (IAssetInspectionIndex)NewComponent("Welririx.AssetManagement.AssetInspectionIndex"); 
			if( oAII != null ) 
			{
				oAII.AssetType.AssetType = iAssetType;
				oAII.InspectionIndex = inspIndex;
				
				methodStatus += oAII.LoadByID();
				if( methodStatus.IsSuccess && !methodStatus.IsNoDataFound)
				{
					isValid = true;
					ValidatedIndex = oAII.InspectionIndex;
					ValidatedIndexKey = oAII.InspectionIndexKey;
				}
			}			

			return methodStatus;
		}


		

		/// <summary>
		/// Validate Unit Type name 
		/// </summary>
		/// <param name="unitType"></param>
		/// <param name="isValid"></param>
		/// <returns></returns>
		public Result ValidateUnitType(int iAssetType, string unitType, out bool isValid, out string ValidatedUnitType ) 
		{
			// Checks a unit type code in one of three places, depending on the asset type: the
			// roadway type table for type 100, the unit type component named by the asset type for
			// other system types, and the asset type's unit type link for agency-defined types.
			// isValid is set only when the lookup finds data. A system type with no unit type
			// component moniker is always invalid.
			Result methodStatus = Result.Success;
			isValid = false;
			ValidatedUnitType = "";

			if( iAssetType == 100 ) //Roadway types
			{
				IRoadwayType oUnitType = (IRoadwayType)NewComponent("Welririx.AssetManagement.Roadway.RoadwayType"); 
				if( oUnitType != null ) 
				{					
					oUnitType.RoadwayType = unitType;
				
					methodStatus += oUnitType.LoadByID();
					if( methodStatus.IsSuccess && !methodStatus.IsNoDataFound)
					{			
						isValid = true;
						ValidatedUnitType = oUnitType.RoadwayType;
					}
				}

			}
			else
			{
				IAssetType oAssetType = this.NewComponent<IAssetType>();
				oAssetType.AssetType = iAssetType;
				string componentMention = oAssetType.UnitTypeComponentMoniker;

				if (oAssetType.IsSystemType())
				{
					if (componentMention != null) 
					{
						IComponent oUnitType = (IComponent)NewComponent(componentMention); 
						if( oUnitType != null ) 
						{					
							methodStatus += oUnitType.SetProperty("Code", unitType);
											
							methodStatus += oUnitType.LoadByID();
							if( methodStatus.IsSuccess && !methodStatus.IsNoDataFound)
							{			
								isValid = true;
								ValidatedUnitType = oUnitType.GetProperty("Code").ToString();
							}
						}
					}
				}
				else //	Agency Defined Asset
				{
					IAssetTypeUnitType oTmpAssetTypeUnit = this.NewComponent<IAssetTypeUnitType>();
					oTmpAssetTypeUnit.UnitType.Code = unitType;
					oTmpAssetTypeUnit.AssetType.AssetType = iAssetType;

					methodStatus += oTmpAssetTypeUnit.LoadByKey(); 
					if( methodStatus.IsSuccess && !methodStatus.IsNoDataFound)
					{			
						isValid = true;
						// The given code is returned unchanged, because the link lookup confirms
						// it without loading a separate code value.
						ValidatedUnitType = unitType;
					}

				}
			}


			return methodStatus;
		}
		#endregion  Get Unit Key


		#region Project Update

		/// <summary>
		/// Check for duplicate code/name
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public Result CheckDuplicateCode(string code, out bool IsDuplicate)
		{
			Result methodStatus = Result.Success;
			// Starts as duplicate and is cleared only when the code lookup succeeds and finds no
			// data, so a failed lookup or an uncreated component also reports a duplicate.
			IsDuplicate = true;

			ILOSProject oLOSP = (ILOSProject)NewComponent("Welririx.Planning.LOSProject");
			if( oLOSP != null )
			{
				DBOperativeCollection DBOpColl = new DBOperativeCollection();
				DBOpColl.Add(new IDOperativeByCommonID("Planning", "LOSProject.ProjectCode", ComparisonOperator.Equal, (object)code));
				methodStatus += oLOSP.Load(DBOpColl );
				if( methodStatus.IsSuccess && methodStatus.IsNoDataFound )
				{					
					IsDuplicate = false;
				}			
			}


			return methodStatus;
		}


		/// <summary>
		/// Update Project keyfield on change.
		/// </summary>
		/// <returns>Result</returns>
		public Result UpdateProject()
		{
			// Renames the loaded project to the code in ebProjectId. The project's current code
			// doesn't count as a duplicate of itself, so resubmitting it still saves. A code used
			// by another project gets a validation message, and the box is reset to the current
			// code. The save runs in a named transaction and is rolled back when Update fails.
			Result methodStatus = Result.Success;			
			string sCode = (string)GetControlValueContaining("ebProjectId");

			//----------------
			//Check duplicate
			//----------------
			bool bBol;
			methodStatus += CheckDuplicateCode(sCode, out bBol);
			ILOSProject oLOSP = (ILOSProject)CompList.GetByID(m_BO_LOSProject);
			if( oLOSP != null )
			{
				if( oLOSP.ProjectCode == sCode )
				{
					bBol = false;
				}
				if( bBol == false )
				{					
					oLOSP.ProjectCode = sCode;

					methodStatus += oLOSP.BeginTransaction("SP_UPDT_LOSPROJ");
					if( methodStatus.IsSuccess )
					{
						methodStatus += oLOSP.Update();
						if( methodStatus.IsSuccess)
						{
							methodStatus += oLOSP.CommitTransaction("SP_UPDT_LOSPROJ");
						}
						else
						{
							methodStatus += oLOSP.RollBackTransaction("SP_UPDT_LOSPROJ");
						}
					}					
				}
				else
				{
					string message = "DuplicateProjectCode";
					methodStatus += LoadLocalString( ref message, message );
					methodStatus += SetValidationMessage("ebProjectId", message);	

					methodStatus += SetControlValue("ebProjectId", oLOSP.ProjectCode);
				}					
			}

            // Added whatever the outcome of the checks above, including a duplicate code.
            methodStatus += Page.AddCommand(new CmdUpdateRecordSuccess());
			return methodStatus;
		}


		#endregion Project Update

		#region Helpers

		/// <summary>
		/// Get Inspection History Component Moniker
		/// </summary>
		/// <param name="iAssetType"></param>
		/// <returns></returns>
		public string GetIndexHistoryMoniker(int iAssetType)
		{	
			// Only the key is set on a new asset type component before its index history moniker
			// is read; GetListOfAssets builds the history collection moniker and the filter column
			// names from the result.
			string sRetValue = "";
		
			IAssetType asset = this.NewComponent<IAssetType>();
			asset.AssetType = iAssetType;
			sRetValue = asset.IndexHistoryComponentMoniker;

			return sRetValue;
		}


		#endregion Helpers
	}
}
