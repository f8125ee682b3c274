using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// Adds an inspection schedule to an asset, or updates one of its schedules: the inspection
  /// type (of the asset type's service inspection types), the next date, the repeat interval and
  /// its unit, and when the schedule expires; a new schedule is of the service source its types
  /// come from. Closing hands true back when a schedule was stored.
  /// </summary>
  public class CreateInspectionScheduleApplet : ChildVisualApplet
  {
    const string m_INSPSCHED = "InspectionSchedule";

    int AssetType
    {
      get { return Converter.CastToInt(GetStateValue("AssetType")); }
      set { SaveStateValue("AssetType", value); }
    }

    public Result InitView(int assetType, int assetKey)
    {
      return InitView(assetType, assetKey, 0);
    }

    public Result InitView(int assetType, int assetKey, int scheduleKey)
    {
      AssetType = assetType;
      IInspectionSchedule schedule = (IInspectionSchedule)NewComponent("Welririx.AssetManagement.InspectionSchedule");
      Result result = Result.Success;
      if (scheduleKey > 1)
      {
        schedule.InspectionScheduleKey = scheduleKey;
        result = schedule.LoadByKey();
        if (!result.IsSuccess)
          return result;
      }
      else
      {
        schedule.SetProperty("Asset.AssetKey", assetKey);
        schedule.InspectionSource = "S";
      }
      CompList.Add(schedule, m_INSPSCHED);
      string title = scheduleKey > 1 ? "WindowTitleUpdate" : "WindowTitleAdd";
      LoadLocalString(ref title, title);
      return OpenModalWindow(PagePath + "/CreateInspectionSchedule.aspx", 500, 360, title);
    }

    /// <summary>Offers the asset type's service inspection types.</summary>
    protected override Result InitialLoad()
    {
      DropDownBox types = (DropDownBox)FindControl("ddbInspectionType");
      string moniker = BaseClassUtil.GetAssetInspectionTypeTableMoniker(AssetType, "S");
      if (moniker.Length == 0)
        return Result.Success;
      IComponentCollection typeList = (IComponentCollection)NewComponent(moniker + "Collection");
      Result result = typeList.Load();
      foreach (IComponent type in typeList)
        types.AddItem(new DropDownItem(Converter.CastToString(type.GetProperty("InspectionType")), Converter.CastToString(type.GetProperty("InspectionTypeKey"))));
      types.SelectedValue = Converter.CastToString(((IInspectionSchedule)CompList.GetByID(m_INSPSCHED)).InspectionType);
      return result;
    }

    /// <summary>Stores the schedule (a type and a date are needed) and closes.</summary>
    public Result OnSave()
    {
      IInspectionSchedule schedule = (IInspectionSchedule)CompList.GetByID(m_INSPSCHED);
      string required = "RequiredField";
      LoadLocalString(ref required, required);
      if (schedule.InspectionType < 2)
        return SetValidationMessage("ddbInspectionType", required);
      if (schedule.ScheduledDateTime == DateTime.MinValue)
        return SetValidationMessage("ebScheduledDate", required);
      Result result = schedule.InspectionScheduleKey > 1 ? schedule.Update() : schedule.Add();
      if (!result.IsSuccess)
        return result;
      return CloseView(true);
    }
  }
}
