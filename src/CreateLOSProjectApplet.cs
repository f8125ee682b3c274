/*
 * Drives the creation of an LOS project. A LOSProject component, registered in CompList under
 * m_BO_LOSProject, holds the project, and its LOSAssets are edited in the gdAssets grid. Added or
 * updated rows go through ValidateInput, which checks the asset type, unit type, inspection index
 * and activity against stored records before the base binding copies the rows. Lookup methods open
 * popups whose callbacks write the chosen value into a gdAssets cell. SaveLOSProject rejects a
 * project code that is already used, resolves each asset's type by description, adds the project
 * in a named transaction and shows the finish page.
 */
using System;
using System.Security.Principal;
using Welririx.Planning;
using Welririx.Security;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Sql;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Core.Business;
using Welririx.WorkManagement;

namespace Welririx.AssetManagement
{
	public class CreateLOSProjectApplet : ChildVisualApplet
   {
      #region Member Variables

      /// <summary>
      /// Key under which SetDefaultValues registers the project component. InitialLoad,
      /// SaveLOSProject and OpenLOSProject all fetch the component from CompList with this same
      /// key.
      /// </summary>
      private const string m_BO_LOSProject = "LOSProject";

      #endregion

      #region Initialization

      public override Result InitView()
      {
         Result result = Result.Success;
         // PagePath is prefixed to the relative view path. SaveLOSProject later switches to the
         // finish page in the same way.
         result += SetViewPage(PagePath + "/LOSCalculator/CreateLOSProject.aspx");
         return result;
		}

		protected override Result SetDefaultValues()
		{
			Result result = base.SetDefaultValues();

         // Registers the project component under m_BO_LOSProject. Every method that later fetches
         // it checks for null and skips its work when the lookup yields nothing.
         CompList.Add("Welririx.Planning.LOSProject", m_BO_LOSProject);
			
			return result;
		}
      
      protected override void CleanUpStateSettings()
      {
         base.CleanUpStateSettings();
         // Drops the asset type code that UnitTypePopup saves for ReturnFromUnitTypePopup, after
         // the base class has cleaned up its own state.
         ClearStateValue("_AssetType");
      }

      protected override Result InitialLoad()
      {
         Result result = Result.Success;

         string Label_CreateLOSProject = "CreateLOSProject";
         // The variable starts as the resource key and is passed by ref, so the call can replace
         // it with the localized tab title. The validation messages further down follow the same
         // pattern.
         LoadLocalString(ref Label_CreateLOSProject, "CreateLOSProject");
         SetViewTabTitle(Label_CreateLOSProject);

         result += base.InitialLoad();

         // Without a Work Management server license, column index 6 of gdAssets is hidden. The
         // index is positional, so inserting or reordering grid columns in the markup changes
         // which column disappears.
         if (CurrentUser.HasPurchasedServerLicense("Work Management") == false)
         {
            Grid grid = (Grid)FindControl("gdAssets");
            if (grid != null)
                    grid.Columns[6].HideAlways = true;
         }

         // This runs only on the finish view. If the saved project's CalculationDate still equals
         // NullDefault.DateTimeDefault, lblCalcDate loses both its binding and its text, so that
         // default date is not displayed.
         if (Page.ViewPage == "CreateLOSProjectFinish.aspx")
         {
            ILOSProject losProject = (ILOSProject)CompList.GetByID(m_BO_LOSProject);
            if (losProject != null && losProject.CalculationDate == NullDefault.DateTimeDefault)
            {
               Label lblControl = (Label)FindControl("lblCalcDate");
               if (lblControl != null)
               {
                   lblControl.Bind = "";
                   lblControl.Text = "";
               }
            }
         }

         return result;
      }
      #endregion

      #region public Method
      /// <summary>
      /// Loads LOSProject rows filtered on ProjectCode to see whether the code is already used.
      /// IsDuplicate starts true and becomes false only when the load succeeds with no data, so a
      /// failed load or a missing component counts as a duplicate. Example: code "P1" with no
      /// stored match gives IsDuplicate false and a plain Success result.
      /// </summary>
      public Result CheckDuplicateCode(string code, out bool IsDuplicate)
      {
          Result result = Result.Success;
          IsDuplicate = true;
          ILOSProject losChk = (ILOSProject)NewComponent("Welririx.Planning.LOSProject");
          if (losChk != null)
          {
              DBOperativeCollection col = new DBOperativeCollection();
              col.Add(new IDOperativeByCommonID("Planning", "LOSProject.ProjectCode", ComparisonOperator.Equal, code));

              result += losChk.Load(col);

              if (result.IsSuccess && result.IsNoDataFound == true)
              {
                  IsDuplicate = false;
                  // Resets the result so the lookup's no-data outcome does not reach the caller.
                  // SaveLOSProject later tests its accumulated result for IsNoDataFound.
                  result = Result.Success;
              }
          }   
          return result;
      }

      public Result SaveLOSProject()
      {
          Result result = Result.Success;
          bool IsDuplicate;
          ILOSProject losCdt = (ILOSProject)CompList.GetByID(m_BO_LOSProject);
          // If the component is missing or page validation fails, nothing is saved and Success is
          // returned.
          if (losCdt != null && ValidatePageControls() == true)
          {
              result += CheckDuplicateCode(losCdt.ProjectCode, out IsDuplicate);

              // A failed duplicate lookup also lands in the else branch, because IsDuplicate stays
              // true.
              if (IsDuplicate == false)
              {
                  IAssetTypeCollection assetTypes = (IAssetTypeCollection)NewComponent("Welririx.AssetManagement.AssetTypeCollection");
                  if (assetTypes != null)
                  {
                      // Each asset's AssetType is looked up by its Description, and the first
                      // stored match is copied into it so the saved asset carries the stored
                      // type's values. The same collection object is reloaded for every asset.
                      foreach (ILOSAsset asset in losCdt.LOSAssets)
                      {
                          DBOperativeCollection col = new DBOperativeCollection();
                          col.Add(new IDOperativeByCommonID("AssetManagement", "AssetType.Description", ComparisonOperator.Equal, asset.AssetType.Description));

                          result += assetTypes.Load(col);

                          if (result.IsSuccess && !result.IsNoDataFound)
                              result += asset.AssetType.CopyFrom(assetTypes[0]);
                      }
                  }

                  // The save runs only when the result accumulated from the lookups above is
                  // successful and not flagged as no data.
                  if (result.IsSuccess && !result.IsNoDataFound)
                  {
                      // Begin, commit and rollback share the transaction name "SP_ADD_LOSPROJ".
                      result += losCdt.BeginTransaction("SP_ADD_LOSPROJ");

                      if (result.IsSuccess)
                      {
                          //setting ProcessCollectionsRecursively to true will save all the new commonobject and new ilos
                          losCdt.ProcessCollectionsRecursively = true;

                          //save the project
                          result += losCdt.Add();

                          if (result.IsSuccess)
                          {
                              // The commit comes before the view switch, so the finish page, whose
                              // InitialLoad reads this project's CalculationDate, appears only
                              // after a successful add.
                              result += losCdt.CommitTransaction("SP_ADD_LOSPROJ");

                              // Proceed to the Create LOS Project confirmation page
                              result += SetViewPage(PagePath + "/LOSCalculator/CreateLOSProjectFinish.aspx");
                          }
                          else
                          {
                              // A failed Add rolls back the named transaction, and the view stays
                              // on the create page.
                              result += losCdt.RollBackTransaction("SP_ADD_LOSPROJ");
                          }
                      }
                  }
              }
              else
              {
                  string Msg_DuplicateCode = "DuplicateProjectCode";
                  result += LoadLocalString(ref Msg_DuplicateCode, "DuplicateProjectCode");
                  // The duplicate message is attached to the ebProjectId control.
                  result += SetValidationMessage("ebProjectId", Msg_DuplicateCode);
              }
          }
          return result;
      }

      /// <summary>
      /// Opens the calculator child applet for the registered project, passing its ProjectKey
      /// inside an object array with no return callback.
      /// </summary>
      public Result OpenLOSProject()
      {
          Result result = Result.Success;

          ILOSProject losCdt = (ILOSProject)CompList.GetByID(m_BO_LOSProject);
          if (losCdt != null)
          {
              // Proceed to the LOS Project calculator        
              result += CallChildApplet("Welririx.AssetManagement.LOSCalculatorApplet", null, new object[] {losCdt.ProjectKey});
          }
          return result;
      }

      /// <summary>
      /// Only the first added row is validated. If that fails, or no rows were added, the base
      /// binding is skipped and bContinue stays false. After a successful bind, data-source rows
      /// that match the asset type and the validated unit type (ignoring case), and that still have
      /// an empty index name with key 1, receive the validated unit type spelling and index key.
      /// Then every asset's LOSAssetKey is renumbered by position; for example, three assets get 0,
      /// 1 and 2.
      /// </summary>
      protected override Result BindAddedGridRows(GridState grid, out bool bContinue)
      {
          Result result = Result.Success;
          bContinue = false;
          bool isValid = false;
          string ValidatedUnitType = "";
          string ValidatedIndex = "";
          int ValidatedIndexKey = 0;
          string assetType = "";

          if (grid.AddedRows.Count > 0)
          {
              GridState.GridRow gRow = grid.AddedRows[0];
              assetType = gRow.Cells["gcAssetType"].Value.ToString();

              result += ValidateInput(gRow, out isValid, out ValidatedUnitType, out ValidatedIndex, out ValidatedIndexKey);

              foreach (GridState.GridRow g in grid.AddedRows)
              {
                  // ReadOnly is set on the column reached through each row's cell. After an add,
                  // the LOS index column is therefore read-only for the whole grid.
                  g.Cells["gcLOSIndex"].Column.ReadOnly = true;
              }
          }

          if (isValid)
          {
              result += base.BindAddedGridRows(grid, out bContinue);

              if (grid.DataSource is ILOSAssetCollection)
              {
                  ILOSAssetCollection col = (ILOSAssetCollection)grid.DataSource;
                  int I = 0;

                  foreach (ILOSAsset item in col)
                  {
                      // Example: a row typed with unit type "abc", when validation returned "ABC",
                      // is rewritten to "ABC" and given the validated index key.
                      if (item.AssetType.Description == assetType && item.UnitType.ToUpper() == ValidatedUnitType.ToUpper() &&
                          item.AssetInspectionIndex.InspectionIndex.ToUpper() == "" && item.AssetInspectionIndex.InspectionIndexKey == 1)
                      {
                          item.UnitType = ValidatedUnitType;
                          item.AssetInspectionIndex.InspectionIndexKey = ValidatedIndexKey;
                      }
                      item.LOSAssetKey = I;
                      I++;
                  }
               }
          }

          return result;
      }

      /// <summary>
      /// Mirrors BindAddedGridRows for edits: only the first updated row is validated, and the base
      /// binding runs only if it passes. Rows matching the asset type description, unit type and
      /// index name (the last two ignoring case) get the validated spelling of unit type and index
      /// name. Keys are not renumbered here, and the index column is not made read-only.
      /// </summary>
      protected override Result BindUpdatedGridRows(GridState grid, out bool bContinue)
      {
          Result result = Result.Success;
          bContinue = false;
          bool isValid = false;
          string ValidatedUnitType = "";
          string ValidatedIndex = "";
          int ValidatedIndexKey = 0;
          string assetType = "";

          if (grid.UpdatedRows.Count > 0)
          {
              GridState.GridRow gRow = grid.UpdatedRows[0];
              assetType = gRow.Cells["gcAssetType"].Value.ToString();
              result += ValidateInput(gRow, out isValid, out ValidatedUnitType, out ValidatedIndex, out ValidatedIndexKey);
          }

          if (isValid)
          {
              result += base.BindUpdatedGridRows(grid, out bContinue);

              if (grid.DataSource is ILOSAssetCollection)
              {
                  ILOSAssetCollection col = (ILOSAssetCollection)grid.DataSource;
                  foreach (ILOSAsset item in col)
                  {
                      if (item.AssetType.Description == assetType && item.UnitType.ToUpper() == ValidatedUnitType.ToUpper() &&
                          item.IndexName.ToUpper() == ValidatedIndex.ToUpper())
                      {
                          item.UnitType = ValidatedUnitType;
                          item.IndexName = ValidatedIndex;
                      }
                  }
               }
          }
          return result;
      }

      /// <summary>
      /// Turns the description in the gdAssets asset type cell into a type code, then picks the
      /// lookup. Agency-defined types open the agency unit type popup. Type 100 searches Roadway
      /// records by RoadwayType. Other system types search the component whose moniker
      /// BaseClassUtil maps from the code.
      /// </summary>
      public Result UnitTypePopup()
      {
          Result result = Result.Success;

          string sAssetType = (string)GetControlValue("gdAssets!gcAssetType");
          int iAssetType = 0;

          IAssetType assetType = (IAssetType)NewComponent("Welririx.AssetManagement.AssetType");
          if (assetType != null)
          {
              DBOperativeCollection col = new DBOperativeCollection();
              col.Add(new IDOperativeByCommonID("AssetManagement", "AssetType.Description", ComparisonOperator.Equal, sAssetType));

              result += assetType.Load(col);

              if (result.IsSuccess)
              {
                  iAssetType = assetType.AssetType;
              }
          }

          // A code of 1 or less counts as no asset type and puts AssetTypeRequired on the unit
          // type cell. This includes the 0 left when the component is missing or the load fails.
          if (iAssetType > 1)
          {
              // Saved so ReturnFromUnitTypePopup knows whether the search returns a RoadwayType
              // column or a Code column.
              SaveStateValue("_AssetType", iAssetType);

              if (assetType.IsSystemType() == false)
              {
                  result += OpenAgencyAssetUnitTypePopup(iAssetType);
              }
              else if (iAssetType == 100)
              {
                  result += OpenGenericSearchWindow(new Welririx.UI.Web.Events.EventDelegate(ReturnFromUnitTypePopup), true, true,
                                  "Welririx.AssetManagement.Roadway.Roadway", "Roadway.RoadwayDefinition.RoadwayType");
              }
              else
              {
                  string fqmoniker = BaseClassUtil.GetAssetMonikerFromTypeCode(iAssetType);
                  // The search field comes from the last dotted segment of the moniker; for
                  // example, "X.Y.Z" gives "Z.UnitType.Code". A moniker without a dot is used
                  // whole, since LastIndexOf returns -1.
                  string moniker = fqmoniker.Substring(fqmoniker.LastIndexOf(".") + 1);

                  result += OpenGenericSearchWindow(new Welririx.UI.Web.Events.EventDelegate(ReturnFromUnitTypePopup), true, true, fqmoniker, moniker + ".UnitType.Code");
              }
          }
          else
          {
              string Msg_AssetTypeRequired = "AssetTypeRequired";
              result += LoadLocalString(ref Msg_AssetTypeRequired, "AssetTypeRequired");
              result += SetValidationMessage("gdAssets!gcUnitType", Msg_AssetTypeRequired);
          }
          return result;
      }

      public Result OpenAgencyAssetUnitTypePopup(int assetType)
      {
          Result result = Result.Success;

          // Passes the asset type code and the current value of the control that raised the event
          // to the agency popup. OnAgencyAssetUnitTypePopupClosed handles its close. The result is
          // assigned rather than added, so it replaces the Success set above.
          string unitType = (string)GetControlValue(VContext.SourceID);
          result = CallChildApplet("Welririx.AssetManagement.AgencyDefined.AgencyUnitTypePopupApplet", new Welririx.UI.Web.Events.EventDelegate(OnAgencyAssetUnitTypePopupClosed), assetType, unitType);

          return result;
      }

      /// <summary>
      /// Writes the first returned value into the unit type column of the record under edit, marked
      /// "_EDITOR_RECORD_". The grid state is fetched under the decorated grid name. If the popup
      /// closes with no values, the cell is left untouched.
      /// </summary>
      public Result OnAgencyAssetUnitTypePopupClosed(params object[] val)
      {
          Result result = Result.Success;

          if (val != null && val.Length > 0)
          {
              string controlId = GetDecoratedName("gdAssets");
              GridState grid = (GridState)GetControlValue(controlId);

              grid.SetCellValue("_EDITOR_RECORD_", grid.Columns["gcUnitType"], val[0].ToString());
          }

          return result;
      }

      /// <summary>
      /// Reads the code saved by UnitTypePopup to pick the result column: RoadwayType for type 100,
      /// Code otherwise, matching the fields the search windows were opened with. Only the first
      /// selected row is used, and nothing is written when no row is selected.
      /// </summary>
      public Result ReturnFromUnitTypePopup(params object[] parameters)
      {
          Result result = Result.Success;

          int assetType = Converter.CastToInt(GetStateValue("_AssetType"));

          if (parameters != null && parameters.Length > 0)
          {
              GridState state = (GridState)parameters[0];
              if (state.SelectedRows.Count > 0)
              {
                  string UnitType = "";
                  if (assetType == 100)
                      UnitType = state.SelectedRows[0].Cells.GetByInternalColumnID("RoadwayType").Value.ToString();
                  else
                      UnitType = state.SelectedRows[0].Cells.GetByInternalColumnID("Code").Value.ToString();

                  result += SetControlValue("gdAssets!gcUnitType", UnitType);
              }
          }
          return result;
      }

      /// <summary>
      /// Uses the same description-to-code lookup as UnitTypePopup and passes the code to the
      /// inspection index popup. Codes of 1 or less put AssetTypeRequired on the LOS index cell
      /// instead.
      /// </summary>
      public Result InspectionIndexPopup()
      {
          Result result = Result.Success;

          string sAssetType = (string)GetControlValue("gdAssets!gcAssetType");
          int iAssetType = 0;

          IAssetType assetType = (IAssetType)NewComponent("Welririx.AssetManagement.AssetType");
          if (assetType != null)
          {
              //Get the asset type and unit type   
              DBOperativeCollection col = new DBOperativeCollection();
              col.Add(new IDOperativeByCommonID("AssetManagement", "AssetType.Description", ComparisonOperator.Equal, sAssetType));

              result += assetType.Load(col);

              if (result.IsSuccess)
              {
                  iAssetType = assetType.AssetType;
              }
          }
          if (iAssetType > 1)
          {
              result += CallChildApplet("Welririx.AssetManagement.InspectionIndexPopupApplet", new Welririx.UI.Web.Events.EventDelegate(ReturnFromInspectionIndexPopup), iAssetType);
          }
          else
          {
              string Msg_AssetTypeRequired = "AssetTypeRequired";
              result += LoadLocalString(ref Msg_AssetTypeRequired, "AssetTypeRequired");
              result += SetValidationMessage("gdAssets!gcLOSIndex", Msg_AssetTypeRequired);
          }

          return result;
      }

      public Result ReturnFromInspectionIndexPopup(params object[] parameters)
      {
          Result result = Result.Success;

          if (parameters != null && parameters.Length > 0)
          {
              // The popup returns the index name as its first parameter. It is written only when a
              // gdAssets grid state is found.
              string IndexName = parameters[0].ToString();
              GridState grid = (GridState)GetControlValueContaining("gdAssets");
              if (grid != null)
              {
                  result += SetControlValue("gdAssets!gcLOSIndex", IndexName);
              }
          }
          return result;
      }

      /// <summary>
      /// Opens the asset type popup over AssetType records keyed on Description. Its callback
      /// writes the description, not the code, into the grid, and UnitTypePopup,
      /// InspectionIndexPopup and ValidateInput later turn that description back into a code.
      /// </summary>
      public Result AssetTypePopup()
      {
          Result result = Result.Success;

          string assetTypeMoniker = "Welririx.AssetManagement.AssetType";
          string assetTypeField = "AssetType.Description";

          result += CallChildApplet("Welririx.AssetManagement.AssetTypePopupApplet", new Welririx.UI.Web.Events.EventDelegate(ReturnFromAssetTypePopup), true, true, assetTypeMoniker, assetTypeField);

          return result;
      }

      public Result ReturnFromAssetTypePopup(params object[] parameters)
      {
          Result result = Result.Success;

          if (parameters != null && parameters.Length > 0)
          {
              GridState iGrid = (GridState)parameters[0];
              if (iGrid != null)
              {
                  Int32 AssetType = Converter.CastToInt(iGrid.SelectedRows[0].Cells.GetByInternalColumnID("AssetType").Value);
                  string AssetDescription = iGrid.SelectedRows[0].Cells.GetByInternalColumnID("Description").Value.ToString();

                  result += SetControlValue("gdAssets!gcAssetType", AssetDescription);
              }
          }
          return result;
      }

      /// <summary>
      /// The search window's callback, ReturnFromActivityPopup, fills the activity cell;
      /// ValidateInput later checks that the code exists.
      /// </summary>
      public Result ActivityPopup()
      {
          Result result = Result.Success;

          // Open a lookup activity window through the query screen following available Options UI
          result += OpenGenericSearchWindow(new Welririx.UI.Web.Events.EventDelegate(ReturnFromActivityPopup), true, false,
                          "Welririx.WorkManagement.ActivityDefinition", "ActivityDefinition.ActivityCode");
          return result;
      }

      public Result ReturnFromActivityPopup(params object[] parameters)
      {
          Result result = Result.Success;

          // Only a GridState result with at least one selected row writes its ActivityCode.
          if (parameters != null && parameters.Length > 0 && parameters[0] is GridState)
          {
              GridState iGrid = (GridState)parameters[0];
              if (iGrid.SelectedRows.Count > 0)
              {
                  string ActivityCode = iGrid.SelectedRows[0].Cells.GetByInternalColumnID("ActivityCode").Value.ToString();

                  result += SetControlValue("gdAssets!gcActivity", ActivityCode);
              }
          }
          return result;
      }

      /// <summary>
      /// Validates one grid row in order: asset type description to code, then the inspection index
      /// and unit type for that code, then the activity. isValid is true only when the index is
      /// found, the unit type is found or blank, and any activity that gets checked exists. Each
      /// failing field gets its own localized message on its grid cell. The validated unit type,
      /// index name and index key are returned for the bind methods to write into matching rows.
      /// </summary>
      public Result ValidateInput(GridState.GridRow gRow, out bool isValid, out string ValidatedUnitType, out string ValidatedIndexType, out int ValidatedIndexKey)
      {
          Result result = Result.Success;

          isValid = false;
          bool UnitTypeValid = false;
          bool inspIndexValid = false;
          ValidatedUnitType = "";
          ValidatedIndexType = "";
          ValidatedIndexKey = 0;

          // Starts at 1, so a missing component or failed load fails the greater-than-1 test below
          // and reports InvalidAssetType.
          int assetType = 1;
          string sAssetType = gRow.Cells["gcAssetType"].Value.ToString();

          //check whether the input Asset type is valid
          IAssetType asstType = (IAssetType)NewComponent("Welririx.AssetManagement.AssetType");
          if (asstType != null)
          {
              DBOperativeCollection col = new DBOperativeCollection();
              col.Add(new IDOperativeByCommonID("AssetManagement", "AssetType.Description", ComparisonOperator.Equal, sAssetType));

              result += asstType.Load(col);

              if (result.IsSuccess)
              {
                  assetType = asstType.AssetType;
              }
          }

          if (assetType > 1)
          {
              string inputUnityType = gRow.Cells["gcUnitType"].Value.ToString();
              string inputIdxName = gRow.Cells["gcLOSIndex"].Value.ToString();

              //check whether the input inspection index -> assetType -> is valid
              result += ValidateInspectionIndex(assetType, inputIdxName, out inspIndexValid, out ValidatedIndexType, out ValidatedIndexKey);

              //check whether the input UnitType -> assetType -> is valid
              result += ValidateUnitType(assetType, inputUnityType, out UnitTypeValid, out ValidatedUnitType);

              // A blank unit type is accepted even though the lookup found nothing;
              // ValidatedUnitType then stays empty.
              if (inputUnityType.Trim().Length == 0)
                  UnitTypeValid = true;

              if (UnitTypeValid == true)
              {
                  if (inspIndexValid == true)
                  {
                      isValid = true;
                  }
              }
              if (inspIndexValid == false)
              {
                  string Msg_InvalidInspIndex = "InvalidLOSIndex";
                  result += LoadLocalString(ref Msg_InvalidInspIndex, "InvalidLOSIndex");
                  result += SetValidationMessage("gdAssets!gcLOSIndex", Msg_InvalidInspIndex);
              }
              if (UnitTypeValid == false)
              {
                  string Msg_InvalidUnitType = "InvalidUnitType";
                  result += LoadLocalString(ref Msg_InvalidUnitType, "InvalidUnitType");
                  result += SetValidationMessage("gdAssets!gcUnitType", Msg_InvalidUnitType);
              }
          }
          else
          {
              string Msg_InvalidAssetType = "InvalidAssetType";
              result += LoadLocalString(ref Msg_InvalidAssetType, "InvalidAssetType");
              result += SetValidationMessage("gdAssets!gcAssetType", Msg_InvalidAssetType);
          }

          // Check input activity
          string ActivityCode = gRow.Cells["gcActivity"].Value.ToString();
          IActivityDefinition actDef = (IActivityDefinition)NewComponent("Welririx.WorkManagement.ActivityDefinition");

          // The activity is checked only when one was entered and the result so far is successful.
          // The load result replaces the accumulated result rather than being added to it.
          if (actDef != null && result.IsSuccess && ActivityCode.Length > 0)
          {
              actDef.ActivityCode = ActivityCode;
              result = actDef.LoadByID();

              if (result.IsSuccess && result.IsNoDataFound)
              {
                  isValid = false;
                  string Msg_InvalidInspIndex = "InvalidActivity";
                  result += LoadLocalString(ref Msg_InvalidInspIndex, "InvalidActivity");
                  result += SetValidationMessage("gdAssets!gcActivity", Msg_InvalidInspIndex);
              }
          }
          return result;
      }

      /// <summary>
      /// Loads the inspection index identified by asset type code and index name. When it is found,
      /// returns the stored name and key, which the bind methods copy into matching rows so the
      /// stored spelling replaces the typed text.
      /// </summary>
      public Result ValidateInspectionIndex(int iAssetType, string inspIndex, out bool isValid, out string ValidatedIndex, out int ValidatedIndexKey)
      {
          Result result = Result.Success;

          isValid = false;
          ValidatedIndex = "";
          ValidatedIndexKey = 0;

          IAssetInspectionIndex idxRow = (IAssetInspectionIndex)NewComponent("Welririx.AssetManagement.AssetInspectionIndex");

          if (idxRow != null)
          {
              idxRow.AssetType.AssetType = iAssetType;
              idxRow.InspectionIndex = inspIndex;

              result += idxRow.LoadByID();

              if (result.IsSuccess && !result.IsNoDataFound)
              {
                  isValid = true;
                  ValidatedIndex = idxRow.InspectionIndex;
                  ValidatedIndexKey = idxRow.InspectionIndexKey;
              }
          }

          return result;
      }

      /// <summary>
      /// Checks a unit type for an asset type code through one of three lookups. Type 100 loads a
      /// RoadwayType by name. Other system types load the component named by
      /// UnitTypeComponentMoniker with its Code property set. Agency-defined types load the asset
      /// type and unit type pair by key. The first two return the stored value; the agency branch
      /// returns the input unchanged.
      /// </summary>
      public Result ValidateUnitType(int iAssetType, string unitType, out bool isValid, out string ValidatedUnitType)
      {
          Result result = Result.Success;

          isValid = false;
          ValidatedUnitType = "";

          // Validate against Roadway unit type if the selected asset type is roadway
          if (iAssetType == 100)
          {
              Welririx.AssetManagement.Roadway.IRoadwayType rtType = (Welririx.AssetManagement.Roadway.IRoadwayType)NewComponent("Welririx.AssetManagement.Roadway.RoadwayType");
              if (rtType != null)
              {
                  rtType.RoadwayType = unitType;

                  result += rtType.LoadByID();

                  if (result.IsSuccess && !result.IsNoDataFound)
                  {
                      isValid = true;
                      ValidatedUnitType = rtType.RoadwayType;
                  }
              }
          }
          else
          {
              IAssetType atType = NewComponent<IAssetType>();

              atType.AssetType = iAssetType;
              string utcMoniker = atType.UnitTypeComponentMoniker;

              // System asset types
              if (atType.IsSystemType())
              {
                  // A system type without a unit type component moniker leaves isValid false.
                  if (utcMoniker != null)
                  {
                      IComponent utType = NewComponent(utcMoniker);
                      if (utType != null)
                      {
                          result += utType.SetProperty("Code", unitType);

                          result += utType.LoadByID();

                          if (result.IsSuccess && !result.IsNoDataFound)
                          {
                              isValid = true;
                              ValidatedUnitType = utType.GetProperty("Code").ToString();
                          }
                      }
                  }
              } // Agency defined asset types
              else
              {
                  AgencyDefined.IAssetTypeUnitType atUnitType = NewComponent<AgencyDefined.IAssetTypeUnitType>();

                  atUnitType.UnitType.Code = unitType;
                  atUnitType.AssetType.AssetType = iAssetType;

                  result += atUnitType.LoadByKey();
                  if (result.IsSuccess && !result.IsNoDataFound)
                  {
                      isValid = true;
                      ValidatedUnitType = unitType;
                  }
              }
          }
          return result;
      }

      #endregion
   }
}
