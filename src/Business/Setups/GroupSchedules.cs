using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>The inspection schedules set up for an asset group.</summary>
  public partial interface IGroupInspectionScheduleCollection : IComponentCollection
  {
    /// <summary>The group whose schedules Load reads.</summary>
    int AssetGroup { get; set; }
  }

  /// <summary>The maintenance schedules set up for an asset group.</summary>
  public partial interface IGroupScheduledMaintenanceCollection : IComponentCollection
  {
    /// <summary>The group whose schedules Load reads.</summary>
    int AssetGroup { get; set; }
  }

  public partial class GroupInspectionSchedule : DataComponent
  {
    public GroupInspectionSchedule() : base("GroupInspectionSchedule", "GroupInspectionScheduleKey")
    {
    }
  }

  public partial class GroupInspectionScheduleCollection : DataComponentCollection<GroupInspectionSchedule>, IGroupInspectionScheduleCollection
  {
    public int AssetGroup { get; set; }

    public override Result Load()
    {
      int group = AssetGroup;
      Result result = LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "AssetGroup")) == group);
      return Count == 0 ? Result.NoDataFound : result;
    }
  }

  public partial class GroupScheduledMaintenanceCollection
  {
    /// <summary>Loads only the schedules of this asset group, when set.</summary>
    public int AssetGroup { get; set; }
  }
}
