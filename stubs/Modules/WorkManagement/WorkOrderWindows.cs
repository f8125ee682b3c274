// Stand-in for the Work Management module's work order windows (Welririx.WorkManagement): the
// group project creator (a group project with a work order of the activity given for each asset
// handed in: asset keys, an asset group's key, or the grid state of the asset groups chosen) and
// the work order viewer.
using System;
using System.Collections;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.WorkManagement
{
  public partial class WorkOrderAsset
  {
    public string ID { get { return Get<string>("ID"); } }
  }

  public partial class GroupProjectCreatorApplet : ChildVisualApplet
  {
    ArrayList AssetKeys
    {
      get { return GetStateValue("GroupProjectCreator.Assets") as ArrayList ?? new ArrayList(); }
      set { SaveStateValue("GroupProjectCreator.Assets", value); }
    }

    public Result InitView(ArrayList assetKeys)
    {
      AssetKeys = assetKeys;
      return OpenWindow("/WorkManagement/GroupProjectCreator.aspx");
    }

    /// <summary>The assets of the asset group of the key.</summary>
    public Result InitView(string action, int assetGroupKey)
    {
      return InitView(GroupAssets(new ArrayList { assetGroupKey }));
    }

    /// <summary>The assets of the asset groups selected in the grid.</summary>
    public Result InitView(string action, GridState assetGroups)
    {
      return InitView(GroupAssets(new ArrayList(assetGroups.SelectedRows.Select(r => r.Key).ToList())));
    }

    static ArrayList GroupAssets(ArrayList groupKeys)
    {
      var items = Query.Select("AssetGroupItem", new DBOperativeCollection { new IDOperativeByCommonID("", "AssetGroupItem.AssetGroup", ComparisonOperator.InListOfValues, groupKeys) });
      return new ArrayList(items.Select(r => DataStore.Get(r, "Asset")).Distinct().ToList());
    }

    protected override Result InitialLoad()
    {
      var assets = new System.Data.DataTable();
      assets.Columns.Add("AssetKey", typeof(int));
      assets.Columns.Add("ID", typeof(string));
      foreach (object key in AssetKeys)
      {
        WorkOrderAsset asset = Converter.CastToInt(key);
        assets.Rows.Add(asset.AssetKey, asset.ID);
      }
      return ((Grid) FindControl("gAssets")).State.AddData(assets);
    }

    /// <summary>
    /// Stores the group project and a work order of the activity typed for each asset, in one
    /// transaction, and closes.
    /// </summary>
    public Result OnSave()
    {
      var activity = new ActivityDefinition { CurrentUser = CurrentUser, ActivityCode = Converter.CastToString(GetControlValue("ebActivity")) };
      if (!activity.Load().IsSuccess)
        return SetValidationMessage("ebActivity", LoadLocalString("InvalidActivity"));
      var project = new GroupProject { CurrentUser = CurrentUser };
      Result result = project.BeginTransaction("CreateGroupProject");
      result += project.Add();
      foreach (object key in AssetKeys)
      {
        if (!result.IsSuccess) break;
        var order = new WorkOrder { CurrentUser = CurrentUser };
        order.GroupProject.GroupProjectKey = project.GroupProjectKey;
        order.Asset = Converter.CastToInt(key);
        order.AssetType = order.Asset.AssetType;
        order.Activity.ActivityCode = activity.ActivityCode;
        order.InitiatedDateTime = ServerApplication.GetDateNow();
        result += order.Add();
      }
      result += result.IsSuccess ? project.CommitTransaction("CreateGroupProject") : project.RollBackTransaction("CreateGroupProject");
      if (!result.IsSuccess)
        return result;
      OpenMessageBox(string.Format(LoadLocalString("GroupProjectCreated"), project.GroupProjectKey, AssetKeys.Count));
      return CloseView(project.GroupProjectKey);
    }
  }

  public partial class WorkOrderViewerApplet : ChildVisualApplet
  {
    public Result InitView(int workOrderNumber)
    {
      WorkOrder order = new WorkOrder { CurrentUser = CurrentUser, WorkOrderNumber = workOrderNumber };
      Result result = order.LoadByKey();
      if (!result.IsSuccess)
        return result;
      CompList.Add(order, "WorkOrder");
      return OpenWindow("/WorkManagement/WorkOrderViewer.aspx");
    }
  }
}
