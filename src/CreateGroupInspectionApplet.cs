using System;
using System.Collections;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// Creates a group inspection of assets of one type (the mains of the network browser, the
  /// assets of a group or of the groups chosen in the group lookup): the user picks the inspection
  /// type and the date, and each asset gets its service inspection in the new group inspection.
  /// </summary>
  public class CreateGroupInspectionApplet : ChildVisualApplet
  {
    int AssetType
    {
      get { return Converter.CastToInt(GetStateValue("AssetType")); }
      set { SaveStateValue("AssetType", value); }
    }

    ArrayList AssetKeys
    {
      get { return GetStateValue("AssetKeys") as ArrayList ?? new ArrayList(); }
      set { SaveStateValue("AssetKeys", value); }
    }

    public Result InitView(int assetType, ArrayList assetKeys)
    {
      AssetType = assetType;
      AssetKeys = assetKeys;
      string title = "CreateGroupInspectionTitle";
      LoadLocalString(ref title, title);
      return OpenModalWindow(PagePath + "/CreateGroupInspection.aspx", 500, 400, title);
    }

    /// <summary>Offers the inspection types and lists the assets to inspect.</summary>
    protected override Result InitialLoad()
    {
      Result result = Result.Success;
      DropDownBox types = (DropDownBox)FindControl("ddbInspectionType");
      ServiceInspectionTypeCollection typeList = NewComponent<ServiceInspectionTypeCollection>();
      result += typeList.Load();
      foreach (ServiceInspectionType type in typeList)
        types.AddItem(new DropDownItem(type.Description, type.InspectionTypeKey.ToString()));

      var assets = new System.Data.DataTable();
      assets.Columns.Add("AssetKey", typeof(int));
      assets.Columns.Add("ID", typeof(string));
      foreach (object key in AssetKeys)
      {
        IAsset asset = (IAsset)NewComponent("Welririx.AssetManagement.Asset");
        asset.AssetKey = Converter.CastToInt(key);
        if (asset.LoadByKey().IsSuccess)
          assets.Rows.Add(asset.AssetKey, asset.ID);
      }
      Grid grid = (Grid)FindControl("gAssets");
      result += grid.State.AddData(assets);
      SetControlValue("ebScheduledDate", ServerApplication.GetDateToday());
      return result;
    }

    /// <summary>
    /// Stores the group inspection and, in one transaction, a service inspection of the chosen
    /// type for each asset; then closes.
    /// </summary>
    public Result OnCreate()
    {
      int typeKey = Converter.CastToInt(GetControlValue("ddbInspectionType"));
      if (typeKey < 2)
      {
        string msg = "RequiredField";
        LoadLocalString(ref msg, msg);
        return SetValidationMessage("ddbInspectionType", msg);
      }
      DateTime scheduled = Converter.ConvertToType<DateTime>(GetControlValue("ebScheduledDate"));

      GroupInspection group = NewComponent<GroupInspection>();
      Result result = group.BeginTransaction();
      result += group.Add();
      foreach (object key in AssetKeys)
      {
        if (!result.IsSuccess) break;
        ServiceInspection inspection = NewComponent<ServiceInspection>();
        inspection.SetProperty("Asset.AssetKey", Converter.CastToInt(key));
        inspection.SetProperty("InspectionType.InspectionTypeKey", typeKey);
        inspection.InitiatedDateTime = scheduled;
        inspection.SetProperty("GroupInspection.GroupInspectionKey", group.GroupInspectionKey);
        IAssetInspection common = (IAssetInspection)NewComponent("Welririx.AssetManagement.AssetInspection");
        common.ServInspForAssetType = inspection;
        result += common.Add(null, false);
      }
      result += result.IsSuccess ? group.CommitTransaction() : group.RollBackTransaction();
      if (!result.IsSuccess)
        return result;
      string done = "GroupInspectionCreated";
      LoadLocalString(ref done, done);
      OpenMessageBox(string.Format(done, AssetKeys.Count, group.GroupInspectionKey));
      return CloseView();
    }

    public Result OnCancel()
    {
      return CloseView();
    }
  }
}
