using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.Core.Business;
using System.Reflection;

namespace Welririx.AssetManagement {
  /// <summary>
  /// AssetIndex Applet class
  /// </summary>
  public class AssetIndexApplet : Welririx.Search.SearchApplet {
  #region Protected variable(s)
    /// <summary>
    /// AssetKey
    /// </summary>
    protected int m_AssetKey = 1;
    /// <summary>
    /// AssetTypeCode
    /// </summary>
    protected int m_AssetTypeCode = 1;
    /// <summary>
    /// Indicates whether the user has edit rights
    /// </summary>
    protected bool m_HasEditRights = true;
  #endregion
    #region State settings

    /// <summary>
    /// Retrieves the state of the applet.
    /// </summary>
    /// <returns>Success, if the load is successful, error messages otherwise.</returns>
    protected override Result RetrieveStateSettings() {
      // Runs the base load first so the shared search state is restored before the asset key and
      // type are read from it.
      Result result = base.RetrieveStateSettings();

      // The cast to int assumes the state holds a boxed int; it does whenever InitView or an
      // earlier SaveStateSettings stored these keys.
      m_AssetKey = (int)GetStateValue("_AssetKey");
      m_AssetTypeCode = (int)GetStateValue("_AssetTypeCode");

      return result;
    }

    /// <summary>
    /// Saves the state of the applet.
    /// </summary>
    /// <param name="final">true to save the state entirely (i.e., applet is being closed and there will be no more postbacks).</param>
    protected override void SaveStateSettings(bool final) {
      // The edit-rights flag is not saved here; it is written once by InitView, which keeps it
      // unchanged across postbacks.
      base.SaveStateSettings(final);

      SaveStateValue("_AssetKey", m_AssetKey);
      SaveStateValue("_AssetTypeCode", m_AssetTypeCode);
    }

    /// <summary>
    /// Cleans up the state of the applet.
    /// </summary>
    protected override void CleanUpStateSettings() {
      base.CleanUpStateSettings();
      ClearStateValue("_AssetKey");
      ClearStateValue("_AssetTypeCode");
      // Edit rights are cleared together with the other keys, so a reopened applet reads only the
      // value written by its own InitView.
      ClearStateValue("_HasEditRights");
    }
    #endregion

    #region Initialization
    /// <summary>
    /// Sets default values of properties.
    /// </summary>
    /// <returns>Result of the method.</returns>
    protected override Result SetDefaultValues() {
      Result result = Result.Success;
      try {
        // Any exception from the base defaults is shown in an error box instead of being thrown,
        // and the method still returns the last result.
        result = base.SetDefaultValues();

        if (CompList != null) {
          CompList.Clear();
        }

      } catch (Exception err) {
        OpenErrorBox(err);
      }

      return result;
    }

    /// <summary>
    /// Initializes the view based upon the asset key and asset type passed as well as the rights information 
    /// </summary>
    /// <param name="AssetKey">Key of the asset.</param>
    /// <param name="AssetType">Type of the asset.</param>
    /// <param name="HasEditRights">Indicates whether is has edit rights or not.</param>
    public Result InitView(object AssetKey,object AssetType, bool HasEditRights) {
      // The flag must be set before the overload below runs, because that overload is what writes
      // it to state.
      m_HasEditRights = HasEditRights;

      return InitView(AssetKey, AssetType);
    }

    /// <summary>
    /// Initializes the view based upon the asset key and asset type passed 
    /// </summary>
    /// <param name="AssetKey">Key of the asset.</param>
    /// <param name="AssetType">Type of the asset.</param>
    public Result InitView(object AssetKey,object AssetType) {
      Result result = Result.Success;

      // Keys arrive untyped from the caller and are converted once here, so every later handler
      // can read them from state as plain ints.
      m_AssetKey = Converter.CastToInt(AssetKey);
      m_AssetTypeCode = Converter.CastToInt(AssetType);

      // Opens the index page in an 800 by 586 window.
      result = OpenWindow(PagePath + "/AssetIndexPage.aspx", 800, 586);


      // InitialLoad casts this value to bool, so it has to be stored before the page first loads.
      SaveStateValue("_HasEditRights",m_HasEditRights);

      return result;
    }
    #endregion
    #region Event Handlers

    /// <summary>
    /// Grid add, edit and delete are switched on only when the stored edit rights are true;
    /// otherwise the grid keeps its default settings.
    /// </summary>
    protected override Result InitialLoad() {
      Result result = Result.Success;

      result = base.InitialLoad();

      Grid g = (Grid)FindControl("gdSearch");

      if (g != null && (bool)GetStateValue("_HasEditRights")) {
        g.CanAdd = true;
        g.CanEdit = true;
        g.CanDelete = true;
      } 

      return result;
    }

    /// <summary>
    /// Add the latest index values
    /// </summary>
    /// <returns></returns>
    public Result OnAddIndex() {
      // Adds one history record from the grid's first added row. The index must exist for the
      // asset type; otherwise a localized validation message is set on the index cell.
      Result result = Result.Success;
      GridState gs = (GridState)GetControlValueContaining("gdSearch");

      if (gs != null && gs != null) {

        // GridValidation shows its own message box, so nothing more is reported here when it
        // fails.
        if (GridValidation()) {
          // Only the first added row is read, and the casts expect the grid cells to hold a
          // DateTime, a string and a double.
          DateTime cellInspectionDate = (DateTime)gs.AddedRows[0].Cells["gcDate"].Value;
          string cellIndex = (string)gs.AddedRows[0].Cells["gcIndex"].Value;
          double cellIndexValue = (double)gs.AddedRows[0].Cells["gcValue"].Value;

          // Get the Asset Type 
          int cellAssetTypeCode = (int)GetStateValue("_AssetTypeCode");
          string IndexHistoryMoniker = BaseClassUtil.GetIndexHistoryTableMoniker(cellAssetTypeCode);

          // Validate whether the index value is valid or not for the selected asset type 
          IAssetInspectionIndex inspectionIndex = (IAssetInspectionIndex)NewComponent("Welririx.AssetManagement.AssetInspectionIndex");
          inspectionIndex.InspectionIndex = cellIndex;
          inspectionIndex.AssetType.AssetType = cellAssetTypeCode;
          result += inspectionIndex.Load();

          // A lookup that finds no data still counts as success, so IsNoDataFound must also be
          // checked to reject an unknown index.
          if (result.IsSuccess && !result.IsNoDataFound) {

            // Get the Asset 
            int cellAssetKey = (int)GetStateValue("_AssetKey");
            IAsset asset = (IAsset)NewComponent("Welririx.AssetManagement.Asset");
            asset.AssetKey = cellAssetKey;
            asset.LoadByKey();

            // Create the new History Index as per the information provided 
            IComponent assetIndexHistory = NewComponent(IndexHistoryMoniker);

            assetIndexHistory.SetProperty("InspectionDate", cellInspectionDate);
            assetIndexHistory.SetProperty("Index", inspectionIndex);
            assetIndexHistory.SetProperty("IndexValue", cellIndexValue);
            // Inspection and WorkOrder are set to 1 only so that the record can be created; they
            // do not point to a chosen inspection or work order.
            assetIndexHistory.SetProperty("Inspection", 1);
            assetIndexHistory.SetProperty("WorkOrder", 1); //to fool the create function
            assetIndexHistory.SetProperty("InspectionCategory", "service");
            assetIndexHistory.SetProperty("Asset", asset);

            // The history type depends on the asset type, so AddIndexHistory is found by
            // reflection; if the method is absent, nothing is added and the transaction still
            // commits.
            assetIndexHistory.BeginTransaction("AddHistoryIndex");
            Type assetTypeIndexHistory = assetIndexHistory.GetType();
            MethodInfo loadIndexInfo = assetTypeIndexHistory.GetMethod("AddIndexHistory");

            // Add the asset index History 
            if (loadIndexInfo != null) {
              result += (Result)loadIndexInfo.Invoke(assetIndexHistory, null);
            }
            // Result is cumulative, so a failure anywhere earlier in this method also makes this
            // step roll back.
            if (result.IsSuccess) {
              assetIndexHistory.CommitTransaction("AddHistoryIndex");
            } else {
              assetIndexHistory.RollBackTransaction("AddHistoryIndex");
            }

            //  Reload the Grid if we have successfully added a new index history 
            OnSearch();

          } else {

            // Clear the message and add an appropriate error message 

            string invalidIndex = "InvalidIndex";
            result += LoadLocalString(ref invalidIndex, invalidIndex);

            result += SetValidationMessage("gdSearch!gcIndex", invalidIndex);
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Edits the details of a particular index
    /// </summary>
    /// <returns></returns>
    public Result OnEditIndex() {
      // Updates the record in the first updated row. Unlike add, this runs without a transaction,
      // and it goes ahead even when LoadByKey fails.
      Result result = Result.Success;
      GridState gs = (GridState)GetControlValueContaining("gdSearch");

      if (gs != null && gs != null) {
        if (GridValidation()) {
          int cellIndexHistoryKey = (int)gs.UpdatedRows[0].Cells["gcIndexHistoryKey"].Value;
          DateTime cellInspectionDate = (DateTime)gs.UpdatedRows[0].Cells["gcDate"].Value;
          string cellIndex = (string)gs.UpdatedRows[0].Cells["gcIndex"].Value;
          double cellIndexValue = (double)gs.UpdatedRows[0].Cells["gcValue"].Value;

          // Get the Asset Type 
          int cellAssetTypeCode = (int)GetStateValue("_AssetTypeCode");

          // Validate whether the index value is valid for the selected asset type 
          IAssetInspectionIndex inspectionIndex = (IAssetInspectionIndex)NewComponent("Welririx.AssetManagement.AssetInspectionIndex");
          inspectionIndex.InspectionIndex = cellIndex;
          inspectionIndex.AssetType.AssetType = cellAssetTypeCode;
          result += inspectionIndex.Load();

          if (result.IsSuccess && !result.IsNoDataFound) {
            // Variable for the index history moniker
            string IndexHistoryMoniker = BaseClassUtil.GetIndexHistoryTableMoniker(cellAssetTypeCode);

            // Load the index History Edit mode 
            IComponent assetIndexHistory = NewComponent(IndexHistoryMoniker);
            assetIndexHistory.SetProperty("IndexHistoryKey", cellIndexHistoryKey);
            result += assetIndexHistory.LoadByKey();

            // Set the Appropriate Property 
            assetIndexHistory.SetProperty("InspectionDate", cellInspectionDate);
            // Only the key of the referenced index is changed, through a property path, instead of
            // replacing the whole index object.
            assetIndexHistory.SetProperty("Index.InspectionIndexKey", inspectionIndex.InspectionIndexKey);
            assetIndexHistory.SetProperty("IndexValue", cellIndexValue);


            Type assetTypeIndexHistory = assetIndexHistory.GetType();
            // If UpdateIndex is not found, the record is left unchanged and the grid is searched
            // again anyway.
            MethodInfo loadIndexInfo = assetTypeIndexHistory.GetMethod("UpdateIndex");

            // Update the asset index History 
            if (loadIndexInfo != null) {
              result += (Result)loadIndexInfo.Invoke(assetIndexHistory, null);
            }

            //  Reload the Grid if we have successfully edited the index history 
            OnSearch();

          } else {

            // Clear the message and add an appropriate error message 
            string invalidIndex = "InvalidIndex";
            result += LoadLocalString(ref invalidIndex, invalidIndex);

            result += SetValidationMessage("gdSearch!gcIndex", invalidIndex);
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Deletes the Selected history index from the Grid
    /// </summary>
    /// <returns>Result of the Delete</returns>
    public Result OnDeleteIndex() {
      // Deletes only the first deleted key in the grid state. The history type comes from the
      // asset type, so it must match the one used in the search.
      Result result = Result.Success;
      int cellAssetTypeCode = (int)GetStateValue("_AssetTypeCode");

      Welririx.Core.Business.IComponent indexHistory;
      string indexHistoryMoniker = BaseClassUtil.GetIndexHistoryTableMoniker(cellAssetTypeCode);
      indexHistory = NewComponent(indexHistoryMoniker);

      GridState gs = (GridState)GetControlValueContaining("gdSearch");

      if (gs != null && gs != null) {
        // The key is cast to int, so DeletedKeys must hold the ints written into gcIndexHistoryKey
        // by OnSearch.
        int selectedIndex = (int)gs.DeletedKeys[0];

        indexHistory.SetProperty("IndexHistoryKey", selectedIndex);
        indexHistory.BeginTransaction("DeleteHistoryIndex");
        result += indexHistory.Delete();

        if (result.IsSuccess) {
          indexHistory.CommitTransaction("DeleteHistoryIndex");
        } else {
          indexHistory.RollBackTransaction("DeleteHistoryIndex");
        }
      }
      return result;
    }

    /// <summary>
    /// Validate the grid content 
    /// </summary>
    /// <returns></returns>
    private bool GridValidation() {
      // Checks the first updated row, or if there is none, the first added row. With neither, the
      // date stays at its default and the check fails.
      bool isValid = true;
      GridState gs = (GridState)GetControlValueContaining("gdSearch");
      DateTime cellInspectionDate = NullDefault.DateTimeDefault;
      string cellIndex = "";

      if (gs != null && gs != null) {
        if (gs.UpdatedRows.Count > 0) {
          cellInspectionDate = (DateTime)gs.UpdatedRows[0].Cells["gcDate"].Value;
          cellIndex = (string)gs.UpdatedRows[0].Cells["gcIndex"].Value;
        } else if (gs.AddedRows.Count > 0) {
          cellInspectionDate = (DateTime)gs.AddedRows[0].Cells["gcDate"].Value;
          cellIndex = (string)gs.AddedRows[0].Cells["gcIndex"].Value;
        }
        // The date is tested first, so when both values are missing only the date message is
        // shown.
        if (cellInspectionDate == NullDefault.DateTimeDefault) {
          isValid = false;
          OpenMessageBox("Date is required");
        } else if (isValid && cellIndex == "") {
          isValid = false;
          OpenMessageBox("Index name is required");
        }
      }

      return isValid;
    }

    /// <summary> 
    /// Opens the condition index lookup for the index column of the grid 
    /// </summary> 
    public Result OnIndexColumnPopup() {
      Result result = Result.Success;

      // Get the Asset Type 
      int cellAssetTypeCode = (int)GetStateValue("_AssetTypeCode");
      // The asset type is passed so the lookup lists only the indices of that type; the result
      // returns through OnIndexColumnPopupClosed.
      result += CallChildApplet("Welririx.AssetManagement.AssetConditionIndexInfoApplet",
                                       new EventDelegate(OnIndexColumnPopupClosed),
                                       cellAssetTypeCode,
                                       false);

      return result;
    }

    /// <summary> 
    /// Puts the index selected in the lookup into the editor row of the grid 
    /// </summary> 
    /// <param name="vals">Event arguments</param>
    public Result OnIndexColumnPopupClosed(params object[] vals) {
      Result res = Result.Success;

      // Extract the Event Arguments 
      if (vals != null && vals.Length > 0) {
        if (vals[0] is GridState) {
          GridState ongs = (GridState)vals[0];
          // Get the Asset Type 
          int cellAssetTypeCode = (int)GetStateValue("_AssetTypeCode");

          // A close with no selected rows asks the user to pick one. A close whose arguments are
          // not a GridState does nothing.
          if (ongs.SelectedRows.Count > 0) {
            foreach (GridState.GridRow myRow in ongs.SelectedRows) {
              string selectedAssetIndex = (string)myRow.Cells.GetByInternalColumnID("InspectionIndex").Value;

              // Set the value to this index in the parent Grid 
              GridState gs = (GridState)GetControlValueContaining("gdSearch");

              if (gs != null) {
                if (res.IsSuccess) {
                  gs.SetCellValue("_EDITOR_RECORD_", gs.Columns["gcIndex"], selectedAssetIndex);
                }
              }
            }
          }
          else {
            OpenMessageBox("Select a record.", Welririx.UI.Web.Controls.CmdShowMessageBox.MessageBoxType.OKOnly);
          }
        }
      }
      return res;
    }

    /// <summary> 
    /// Opens the condition index lookup for the index search field 
    /// </summary> 
    public Result OnIndexPopup() {
      Result result = Result.Success;
      // Get the Asset Type 
      int cellAssetTypeCode = (int)GetStateValue("_AssetTypeCode");

      // Same lookup as the column popup, but the result goes to the ebIndex search box.
      result += CallChildApplet("Welririx.AssetManagement.AssetConditionIndexInfoApplet",
                                       new EventDelegate(OnIndexPopupClosed),
                                       cellAssetTypeCode,
                                       false);

      return result;
    }

    /// <summary> 
    /// Puts the index selected in the lookup into the index search field 
    /// </summary> 
    /// <param name="vals">Event arguments</param>
    public Result OnIndexPopupClosed(params object[] vals) {
      Result res = Result.Success;

      // Extract the Event Arguments 
      if (vals != null && vals.Length > 0) {
        if (vals[0] is GridState) {
          GridState ongs = (GridState)vals[0];
          // Get the Asset Type 
          int cellAssetTypeCode = (int)GetStateValue("_AssetTypeCode");

          if (ongs.SelectedRows.Count > 0) {

            // With several rows selected, the last one ends up in the search box.
            foreach (GridState.GridRow myRow in ongs.SelectedRows) {
              string selectedAssetIndex = (string)myRow.Cells.GetByInternalColumnID("InspectionIndex").Value;
              SetControlValue("ebIndex", selectedAssetIndex);
            }
          }
          else {
            OpenMessageBox("Select a record.", Welririx.UI.Web.Controls.CmdShowMessageBox.MessageBoxType.OKOnly);
          }
        }
      }

      return res;
    }
    #endregion
    #region Search

    /// <summary> 
    /// Loads the index history of the asset into the grid, filtered by index and inspection date range 
    /// </summary> 
    /// <param name="val">Event arguments</param>
    public Result OnSearch(params object[] val) {
      // Builds the filters: index, inspection date bounds and always the current asset. It then
      // loads the history and rebuilds the grid, looking up the inspection type for every row.
      Result result = Result.Success;

      DBOperativeCollection indexHistoryCollection = new DBOperativeCollection();

      // Get the Asset Type 
      int cellAssetTypeCode = (int)GetStateValue("_AssetTypeCode");

      string IndexHistoryMoniker = BaseClassUtil.GetIndexHistoryTableMoniker(cellAssetTypeCode);
      string InspectionMoniker = BaseClassUtil.GetAssetInspectionTableMoniker(cellAssetTypeCode, "S");

      SearchRange range = (SearchRange)GetControlValueContaining("srInspectionCompletedDate");
      // Items[0] and Items[1] are expected to be text boxes holding the start and end dates. A
      // blank box means that bound is left open.
      string startDate = ((System.Web.UI.WebControls.TextBox)range.Items[0]).Text;
      DateTime StartCompDate = NullDefault.DateTimeDefault;

      if (startDate.CompareTo("") != 0) {
        // DateTime.TryParse uses the current culture; text it cannot parse is reported to the user.
        if (!DateTime.TryParse(startDate, out StartCompDate)) {
          OpenMessageBox("Invalid start date");
          return result;
        }
      }

      startDate = ((System.Web.UI.WebControls.TextBox)range.Items[1]).Text;
      DateTime EndCompDate = NullDefault.DateTimeDefault;

      if (startDate.CompareTo("") != 0) {
        if (!DateTime.TryParse(startDate, out EndCompDate)) {
          OpenMessageBox("Invalid end date");
          return result;
        }
      }

      // Base Moniker
      int index = IndexHistoryMoniker.LastIndexOf(".");
      index++;
      string suffix = IndexHistoryMoniker.Substring(index);
      string monikerName = IndexHistoryMoniker.Substring(0, index - 1);

      // Common Moniker
      int i = IndexHistoryMoniker.IndexOf(".");
      i++;
      // The index from the whole moniker is applied to monikerName. This gives the same position
      // only because the first dot comes before the last one.
      string commoneMonikerName = monikerName.Substring(i);

      string AssetIndex = (string)GetControlValue("ebIndex");
      //Create an array of the search element
      if (AssetIndex != null && AssetIndex != ("")) {
        IAssetInspectionIndex inspectionIndex = (IAssetInspectionIndex)NewComponent("Welririx.AssetManagement.AssetInspectionIndex");
        inspectionIndex.AssetType.AssetType = cellAssetTypeCode;
        inspectionIndex.InspectionIndex = AssetIndex;
        // If the index is not found, its key stays unset and the filter below matches on that key
        // anyway.
        inspectionIndex.Load();

        indexHistoryCollection.Add(
          new IDOperativeByCommonID(
          commoneMonikerName,
          suffix + ".Index.InspectionIndexKey",
          ComparisonOperator.EqualTo,
          inspectionIndex.InspectionIndexKey));
      }

      // The date filters are inclusive. Example: 1 Jan to 31 Jan gives InspectionDate at or after
      // 1 Jan and at or before 31 Jan.
      if (StartCompDate != NullDefault.DateTimeDefault && EndCompDate != NullDefault.DateTimeDefault) {
        indexHistoryCollection.Add(
          new IDOperativeByCommonID(
          commoneMonikerName,
          suffix + ".InspectionDate",
          ComparisonOperator.GreaterThanEqualTo,
          StartCompDate));
        indexHistoryCollection.Add(
          new IDOperativeByCommonID(
          commoneMonikerName,
          suffix + ".InspectionDate",
          ComparisonOperator.LessThanEqualTo,
          EndCompDate));
      } else if (StartCompDate != NullDefault.DateTimeDefault && EndCompDate == NullDefault.DateTimeDefault) {
        indexHistoryCollection.Add(
          new IDOperativeByCommonID(
          commoneMonikerName,
          suffix + ".InspectionDate",
          ComparisonOperator.GreaterThanEqualTo,
          StartCompDate));
      } else if (StartCompDate == NullDefault.DateTimeDefault && EndCompDate != NullDefault.DateTimeDefault) {
        indexHistoryCollection.Add(
          new IDOperativeByCommonID(
          commoneMonikerName,
          suffix + ".InspectionDate",
          ComparisonOperator.LessThanEqualTo,
          EndCompDate));
      }
      indexHistoryCollection.Add(new IDOperativeByCommonID(commoneMonikerName, suffix + ".Asset", ComparisonOperator.EqualTo, (int)GetStateValue("_AssetKey")));
      IComponentCollection assetIndexHistory = (IComponentCollection)NewComponent(IndexHistoryMoniker + "Collection");
      result += assetIndexHistory.Load(indexHistoryCollection);

      GridState gs = (GridState)GetControlValueContaining("gdSearch");

      // When the search fails, the grid keeps its old rows instead of being cleared.
      if (gs != null && gs != null && result.IsSuccess) {

        // Prepare a DataTable to store data 
        DataTable dtIndex = new DataTable();
        dtIndex.Columns.Add("gcIndexHistoryKey", typeof(int));
        dtIndex.Columns.Add("gcDate", typeof(DateTime));
        dtIndex.Columns.Add("gcIndex", typeof(string));
        dtIndex.Columns.Add("gcValue", typeof(double));
        dtIndex.Columns.Add("gcActivity", typeof(string));
        dtIndex.Columns.Add("gcInspectionType", typeof(string));
        dtIndex.Columns.Add("gcInspectionNum", typeof(int));

        if (result.IsSuccess && !result.IsNoDataFound) {

          // Add the data to the data table 
          foreach (IComponent inspection in assetIndexHistory) {

            int cellIndexHistoryKey = (int)inspection.GetProperty("IndexHistoryKey");
            DateTime cellInspectionDate = (DateTime)inspection.GetProperty("InspectionDate");
            string cellIndex = (string)inspection.GetProperty("Index.InspectionIndex");
            double cellIndexValue = (double)inspection.GetProperty("IndexValue");
            // This property path and the casts below assume each history record has a work order
            // with an activity and a non-null inspection number.
            string cellActivity = (string)inspection.GetProperty("WorkOrder.Activity.ActivityCode");
            int cellInspectionNum = (int)inspection.GetProperty("Inspection");

            // Loads one inspection per row to get its type, so the database is hit once for every
            // history record.
            IComponent serviceInspection = NewComponent(InspectionMoniker);
            serviceInspection.SetProperty("InspectionNumber", (int)cellInspectionNum);
            serviceInspection.LoadByKey();
            string cellInspectionType = (string)serviceInspection.GetProperty("InspectionType.InspectionType");

            // Add to Data Table 
            dtIndex.Rows.Add(new object[] { cellIndexHistoryKey, cellInspectionDate, cellIndex, cellIndexValue, cellActivity, cellInspectionType, cellInspectionNum });
          }
        }

        // Clear and add the new data table  to the Grid 
        gs.ClearData();
        // When no data is found, the table is empty, so the grid is cleared.
        gs.AddData(dtIndex, false);
      }
      return result;
    }
    #endregion
  }
}
