using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// What the inspection update viewer reads and writes of a service inspection besides its
  /// header: the units its measures are in, the schedules it was made for, its cancellation,
  /// its assignee and scheduled date, and how its type records observations.
  /// </summary>
  public partial class ServiceInspection
  {

    public string AssetWidthUOM { get { return Text("AssetWidthUOM"); } set { SetValue("AssetWidthUOM", value); } }
    public string SurveyedDiameterUOM { get { return Text("SurveyedDiameterUOM"); } set { SetValue("SurveyedDiameterUOM", value); } }
    public string SurveyedHeightUOM { get { return Text("SurveyedHeightUOM"); } set { SetValue("SurveyedHeightUOM", value); } }

    public DateTime ScheduledDateTime
    {
      get { return Date("ScheduledDateTime"); }
      set { SetValue("ScheduledDateTime", value); }
    }

    public IEmployee AssignedTo { get { return Ref<Employee>("AssignedTo"); } }

    /// <summary>
    /// Stores the inspection, then the scheduled date, assignee and completion date it holds into the
    /// common record of the inspection, which the inspection lists and calendars read.
    /// </summary>
    public override Result Update()
    {
      Result result = base.Update();
      if (!result.IsSuccess || result.IsNoDataFound)
        return result;
      var common = new AssetInspection { CurrentUser = CurrentUser, InspectionNumber = InspectionNumber, Source = AssetInspectionSource.Service };
      common.AssetType.AssetType = Asset.AssetType.AssetType;
      if (common.Load().IsNoDataFound)
        return result;
      if (Values.ContainsKey("ScheduledDateTime"))
        common.ScheduledDateTime = ScheduledDateTime;
      if (Values.ContainsKey("AssignedTo"))
        common.AssignedTo.EmployeeKey = AssignedTo.EmployeeKey;
      if (Values.ContainsKey("CompletedDateTime"))
        common.CompletedDateTime = CompletedDateTime;
      return result + common.Update();
    }

    string Text(string column) { return Converter.CastToString(GetValue(column)); }

    DateTime Date(string column)
    {
      return Text(column).Length == 0 ? NullDefault.DateTimeDefault : Get<DateTime>(column);
    }
  }

  public partial class ServiceInspectionType
  {

  }
}
