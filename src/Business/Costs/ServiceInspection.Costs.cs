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

    /// <summary>How the inspection's type records observations.</summary>
    public InspectionObservation ObservationSetting
    {
      get { return InspectionType.ObservationSetting; }
    }

    public string AssetLengthUOM { get { return Text("AssetLengthUOM"); } set { SetValue("AssetLengthUOM", value); } }
    public string AssetWidthUOM { get { return Text("AssetWidthUOM"); } set { SetValue("AssetWidthUOM", value); } }
    public string SurveyedDiameterUOM { get { return Text("SurveyedDiameterUOM"); } set { SetValue("SurveyedDiameterUOM", value); } }
    public string SurveyedDepthUOM { get { return Text("SurveyedDepthUOM"); } set { SetValue("SurveyedDepthUOM", value); } }
    public string SurveyedHeightUOM { get { return Text("SurveyedHeightUOM"); } set { SetValue("SurveyedHeightUOM", value); } }

    public bool CancelInspection
    {
      get { return Converter.StringToBoolean(Text("CancelInspection")); }
      set { SetValue("CancelInspection", value); }
    }

    public DateTime ScheduledDateTime
    {
      get { return Date("ScheduledDateTime"); }
      set { SetValue("ScheduledDateTime", value); }
    }

    public IEmployee AssignedTo { get { return Ref<Employee>("AssignedTo"); } }
    public InspectionSchedule InspectionSchedule { get { return Ref<InspectionSchedule>("InspectionSchedule"); } }
    public GroupInspectionSchedule GroupInspectionSchedule { get { return Ref<GroupInspectionSchedule>("GroupInspectionSchedule"); } }

    string Text(string column) { return Converter.CastToString(GetValue(column)); }

    DateTime Date(string column)
    {
      return Text(column).Length == 0 ? NullDefault.DateTimeDefault : Get<DateTime>(column);
    }
  }

  public partial class ServiceInspectionType
  {
    /// <summary>The address of the type's standard operating procedure; empty when it has none.</summary>
    public string StandardOperatingProcedure { get { return Converter.CastToString(GetValue("StandardOperatingProcedure")); } }

    /// <summary>How inspections of the type record observations (the setting's number); None when not set.</summary>
    public InspectionObservation ObservationSetting
    {
      get { return (InspectionObservation) Converter.CastToInt(GetValue("ObservationSetting")); }
    }
  }
}
