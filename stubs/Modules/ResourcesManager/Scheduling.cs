// Stand-in for the Resources Manager module's scheduling (Welririx.ResourcesManager.Scheduling):
// usage groups (a named set of employees and equipment charged together, rows of
// UsageGroupMember) and the schedules of employees, vehicles, fleet and plant equipment booked for
// an inspection (asset type, source, inspection number), with the costing rows they give.
using System;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.ResourcesManager.Scheduling
{
  /// <summary>The costing grid's columns that usage groups and schedules fill.</summary>
  static class CostingTable
  {
    public static DataTable Ensure(DataSet data)
    {
      if (data.Tables.Count == 0)
        data.Tables.Add();
      DataTable t = data.Tables[0];
      foreach (string c in new[] { "gcOrdinal", "gcUsageType", "gcID", "gcDescription", "gcUnitType", "gcJobClass" })
        if (!t.Columns.Contains(c)) t.Columns.Add(c, typeof(string));
      if (!t.Columns.Contains("gcTotalUsage")) t.Columns.Add("gcTotalUsage", typeof(double));
      return t;
    }

    /// <summary>The ordinal letter of a kind of resource: E employee, V vehicle, F fleet, P plant equipment.</summary>
    public static string Letter(string kind)
    {
      switch (kind)
      {
        case "Vehicle": return "V";
        case "FleetEquipment": return "F";
        case "PlantEquipment": return "P";
        default: return "E";
      }
    }
  }

  public partial interface IUsageGroupType : IComponent
  {
    int UsageGroupKey { get; set; }
    DateTime? EffectiveDate { get; }
    DateTime? ExpireDate { get; }
    /// <summary>Adds a row for each member of the group to the costing table.</summary>
    Result GetCostingData(ref DataSet data);
  }

  public partial class UsageGroupType : DataComponent, IUsageGroupType
  {
    public UsageGroupType() : base("UsageGroupType", "UsageGroupKey") { }

    public int UsageGroupKey { get { return KeyValue; } set { KeyValue = value; } }
    public string Description { get { return Get<string>("Description"); } }
    public DateTime? EffectiveDate { get { return GetValue("EffectiveDate") == null ? (DateTime?) null : Get<DateTime>("EffectiveDate"); } }
    public DateTime? ExpireDate { get { return GetValue("ExpireDate") == null ? (DateTime?) null : Get<DateTime>("ExpireDate"); } }

    public Result GetCostingData(ref DataSet data)
    {
      if (data == null) data = new DataSet();
      DataTable t = CostingTable.Ensure(data);
      int key = UsageGroupKey;
      foreach (StoreRow m in DataStore.Table("UsageGroupMember").Where(r => Converter.CastToInt(DataStore.Get(r, "UsageGroup")) == key))
      {
        string kind = Converter.CastToString(DataStore.Get(m, "Kind"));
        string id = Converter.CastToString(DataStore.Get(m, "ID"));
        DataRow row = t.NewRow();
        row["gcOrdinal"] = CostingTable.Letter(kind) + id;
        row["gcUsageType"] = kind;
        row["gcID"] = id;
        row["gcDescription"] = Converter.CastToString(DataStore.Get(m, "Description"));
        row["gcUnitType"] = Converter.CastToString(DataStore.Get(m, "UnitType"));
        row["gcJobClass"] = Converter.CastToString(DataStore.Get(m, "JobClass"));
        row["gcTotalUsage"] = Converter.CastToDouble(DataStore.Get(m, "TotalUsage"));
        t.Rows.Add(row);
      }
      return Result.Success;
    }
  }

  public partial interface IUsageGroupTypeCollection : IComponentCollection
  {
  }

  public partial class UsageGroupTypeCollection : DataComponentCollection<UsageGroupType>, IUsageGroupTypeCollection
  {
    public override Result Load() { return LoadWhere(r => true); }
  }

  /// <summary>
  /// A resource booked for an inspection: who or what (ID, unit type, job class), from when to
  /// when, and whether it was costed; a row of the table of its kind.
  /// </summary>
  public abstract partial class ResourceSchedule : DataComponent
  {
    readonly string m_Kind;

    protected ResourceSchedule(string table, string kind) : base(table, "ScheduleKey")
    {
      m_Kind = kind;
    }

    public int ScheduleKey { get { return KeyValue; } set { KeyValue = value; } }
    public bool IsCosted { get { return Get<bool>("IsCosted"); } set { SetValue("IsCosted", value); } }

    /// <summary>Adds the schedule's costing row, unless it was costed already.</summary>
    internal void AddCostingRow(DataTable t)
    {
      if (IsCosted) return;
      foreach (string c in new[] { "gcFromTime", "gcToTime" })
        if (!t.Columns.Contains(c)) t.Columns.Add(c, typeof(DateTime));
      if (!t.Columns.Contains("gcScheduleKey")) t.Columns.Add("gcScheduleKey", typeof(int));
      string id = Get<string>("ID");
      DataRow row = t.NewRow();
      row["gcOrdinal"] = CostingTable.Letter(m_Kind) + id;
      row["gcUsageType"] = m_Kind;
      row["gcID"] = id;
      row["gcDescription"] = Get<string>("Description");
      row["gcUnitType"] = Get<string>("UnitType");
      row["gcJobClass"] = Get<string>("JobClass");
      row["gcTotalUsage"] = Get<double>("TotalUsage");
      row["gcFromTime"] = Get<DateTime>("FromTime");
      row["gcToTime"] = Get<DateTime>("ToTime");
      row["gcScheduleKey"] = ScheduleKey;
      t.Rows.Add(row);
    }
  }

  public abstract partial class ResourceScheduleCollection<T> : DataComponentCollection<T> where T : ResourceSchedule, new()
  {
    public override Result Load() { return LoadWhere(r => true); }

    /// <summary>Adds a costing row for each schedule not costed yet.</summary>
    public Result GetCostingData(ref DataSet data)
    {
      if (data == null) data = new DataSet();
      DataTable t = CostingTable.Ensure(data);
      foreach (T s in Items)
        s.AddCostingRow(t);
      return Result.Success;
    }
  }

  public partial class EmployeeSchedule : ResourceSchedule { public EmployeeSchedule() : base("EmployeeSchedule", "Employee") { } }
  public partial class VehicleSchedule : ResourceSchedule { public VehicleSchedule() : base("VehicleSchedule", "Vehicle") { } }
  public partial class FleetEquipmentSchedule : ResourceSchedule { public FleetEquipmentSchedule() : base("FleetEquipmentSchedule", "FleetEquipment") { } }
  public partial class PlantEquipmentSchedule : ResourceSchedule { public PlantEquipmentSchedule() : base("PlantEquipmentSchedule", "PlantEquipment") { } }

  public partial interface IEmployeeScheduleCollection : IComponentCollection { Result GetCostingData(ref DataSet data); }
  public partial interface IVehicleScheduleCollection : IComponentCollection { Result GetCostingData(ref DataSet data); }
  public partial interface IFleetEquipmentScheduleCollection : IComponentCollection { Result GetCostingData(ref DataSet data); }
  public partial interface IPlantEquipmentScheduleCollection : IComponentCollection { Result GetCostingData(ref DataSet data); }

  public partial class EmployeeScheduleCollection : ResourceScheduleCollection<EmployeeSchedule>, IEmployeeScheduleCollection { }
  public partial class VehicleScheduleCollection : ResourceScheduleCollection<VehicleSchedule>, IVehicleScheduleCollection { }
  public partial class FleetEquipmentScheduleCollection : ResourceScheduleCollection<FleetEquipmentSchedule>, IFleetEquipmentScheduleCollection { }
  public partial class PlantEquipmentScheduleCollection : ResourceScheduleCollection<PlantEquipmentSchedule>, IPlantEquipmentScheduleCollection { }
}
