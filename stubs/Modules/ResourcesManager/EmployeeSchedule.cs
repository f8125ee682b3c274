// Stand-in for the Resource Manager module's employee schedules (Welririx.ResourcesManager.Scheduling):
// an employee's scheduled time on a piece of work, here an inspection of an asset type (its
// number in the type's inspection table and its source), kept in the store's EmployeeSchedule table.
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources;

namespace Welririx.ResourcesManager.Scheduling
{
  public partial interface IEmployeeSchedule : IComponent
  {
    int EmployeeScheduleKey { get; set; }
    IEmployee Employee { get; }
    DateTime ScheduledStartDateTime { get; set; }
    DateTime ScheduledCompletionDateTime { get; set; }
    /// <summary>The inspection's number in its asset type's inspection table.</summary>
    int Inspection { get; set; }
    ScheduledAssetType AssetType { get; }
    Welririx.AssetManagement.AssetInspectionSource Source { get; set; }
  }

  public partial interface IEmployeeScheduleCollection : IComponentCollection
  {
    Result Load(DBOperativeCollection operatives);
    /// <summary>Takes the schedule out of the list.</summary>
    void Remove(IEmployeeSchedule item);
  }

  /// <summary>The asset type a schedule's inspection belongs to, by its number.</summary>
  public partial class ScheduledAssetType : DataComponent
  {
    public ScheduledAssetType() : base("AssetType", "AssetType") { }

    public int AssetType
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }
  }

  public partial class EmployeeSchedule : IEmployeeSchedule
  {
    public int EmployeeScheduleKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public IEmployee Employee { get { return Ref<Employee>("Employee"); } }

    public DateTime ScheduledStartDateTime
    {
      get { return Get<DateTime>("ScheduledStartDateTime"); }
      set { SetValue("ScheduledStartDateTime", value); }
    }

    public DateTime ScheduledCompletionDateTime
    {
      get { return Get<DateTime>("ScheduledCompletionDateTime"); }
      set { SetValue("ScheduledCompletionDateTime", value); }
    }

    public int Inspection
    {
      get { return Get<int>("Inspection"); }
      set { SetValue("Inspection", value); }
    }

    public ScheduledAssetType AssetType { get { return Ref<ScheduledAssetType>("AssetType"); } }

    /// <summary>Where the inspection was made, by its first letter; mobile resources when not set.</summary>
    public Welririx.AssetManagement.AssetInspectionSource Source
    {
      get
      {
        string s = Get<string>("Source");
        return string.IsNullOrEmpty(s) ? Welririx.AssetManagement.AssetInspectionSource.MobileResources : (Welririx.AssetManagement.AssetInspectionSource) char.ToUpperInvariant(s[0]);
      }
      set { SetValue("Source", ((char) value).ToString()); }
    }
  }

  public partial class EmployeeScheduleCollection
  {
    public void Remove(IEmployeeSchedule item)
    {
      Items.Remove(item as EmployeeSchedule);
    }
  }
}
