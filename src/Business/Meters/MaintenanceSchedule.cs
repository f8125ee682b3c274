using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Resources;
using Welririx.WorkManagement;

namespace Welririx.AssetManagement
{
  /// <summary>What a schedule's next date counts from: the last work order's completion or its scheduled date.</summary>
  public enum RescheduleBy
  {
    CompletionDate,
    SchedulerDate,
    /// <summary>The names inspection schedules use: from the completion, or keeping the cycle of
    /// scheduled dates (values of their own, so each value shows by one name).</summary>
    Completion,
    Cycle
  }

  /// <summary>
  /// What unit and group maintenance schedules share: the activity and the work order values the
  /// generated orders get, the days the orders may fall on, the season (cycle) and the time
  /// interval between orders.
  /// </summary>
  public partial interface IMaintenanceSchedule : IComponent
  {
    IActivityDefinition Activity { get; set; }
    /// <summary>The standard work order of the orders; its Name typed in names the one stored.</summary>
    IStandardWorkOrder StandardWorkOrder { get; }
    IComponentCode Priority { get; }
    IEmployee AssignedTo { get; }
    IComponentCode Responsibility { get; }
    IComponentCode Authorization { get; }
    IComponentCode ScheduleGroup { get; }
    IComponentCode MaintenanceType { get; }
    IComponentCode Source { get; }
    IComponentCode Project { get; }
    double PlannedQuantity { get; set; }
    /// <summary>Orders fall on working days (Monday to Friday) only.</summary>
    bool WorkdaysOnly { get; set; }
    bool ValidOnWeekday { get; set; }
    bool ValidOnWeekend { get; set; }
    /// <summary>The time between orders, in TimeIntervalUnit units (D, W, M or Y).</summary>
    int TimeInterval { get; set; }
    string TimeIntervalUnit { get; set; }
    RescheduleBy RescheduleMethod { get; set; }
    /// <summary>The date the next order is due.</summary>
    DateTime ScheduledDateTime { get; set; }
    /// <summary>The season's first and last day (month and day count, the year does not).</summary>
    DateTime CycleFromMonthDay { get; set; }
    DateTime CycleToMonthDay { get; set; }
    DateTime ExpireDate { get; set; }
    bool OnHold { get; set; }
    /// <summary>The user's settings the schedule's calculations use.</summary>
    UserInfo UserInfo { get; }
    /// <summary>The value the record has in the store, by column; null for a new one.</summary>
    object GetOriginalDataValue(string column);
  }

  public abstract partial class MaintenanceSchedule : DataComponent, IMaintenanceSchedule
  {
    ActivityDefinition m_Activity;
    string m_ActivityCode;
    Employee m_AssignedTo;
    Welririx.WorkManagement.StandardWorkOrder m_StandardWorkOrder;

    protected MaintenanceSchedule(string table, string keyField) : base(table, keyField)
    {
      WorkdaysOnly = true;
      ValidOnWeekday = true;
      RescheduleMethod = RescheduleBy.CompletionDate;
      TimeIntervalUnit = "D";
    }

    protected override void OnLoaded()
    {
      m_Activity = null;
      m_AssignedTo = null;
      m_StandardWorkOrder = null;
    }

    /// <summary>
    /// The activity: the one of the stored key, or the one of the code typed in (a code that
    /// names an activity loads it, and its key is what is stored; an unknown code leaves none).
    /// </summary>
    public IActivityDefinition Activity
    {
      get
      {
        if (m_Activity == null)
        {
          m_Activity = new ActivityDefinition();
          m_Activity.CurrentUser = CurrentUser;
          m_Activity.ActivityDefinitionKey = Get<int>("Activity");
          if (m_Activity.ActivityDefinitionKey > NullDefault.IntDefault)
            m_Activity.LoadByKey();
          m_ActivityCode = m_Activity.ActivityCode ?? "";
        }
        string code = m_Activity.ActivityCode ?? "";
        if (code != m_ActivityCode)
        {
          var found = new ActivityDefinition();
          found.ActivityCode = code;
          if (code.Length > 0 && found.Load().IsSuccess)
            m_Activity.CopyFrom(found);
          else
            m_Activity.ActivityDefinitionKey = 0;
          m_ActivityCode = code;
          SetValue("Activity", m_Activity.ActivityDefinitionKey);
        }
        return m_Activity;
      }
      set
      {
        m_Activity = null;
        SetValue("Activity", value == null ? 0 : value.ActivityDefinitionKey);
      }
    }

    public IEmployee AssignedTo
    {
      get
      {
        if (m_AssignedTo == null)
        {
          m_AssignedTo = new Employee();
          m_AssignedTo.CurrentUser = CurrentUser;
          m_AssignedTo.EmployeeKey = Get<int>("AssignedTo");
          if (m_AssignedTo.EmployeeKey > NullDefault.IntDefault)
            m_AssignedTo.LoadByKey();
          else
            m_AssignedTo.EmployeeID = "";
        }
        return m_AssignedTo;
      }
    }

    /// <summary>The standard work order of the stored key; the one of the name it holds is stored (an unknown name stores none).</summary>
    public IStandardWorkOrder StandardWorkOrder
    {
      get
      {
        if (m_StandardWorkOrder == null)
        {
          m_StandardWorkOrder = new Welririx.WorkManagement.StandardWorkOrder();
          m_StandardWorkOrder.CurrentUser = CurrentUser;
          m_StandardWorkOrder.StandardWorkOrderKey = Get<int>("StandardWorkOrder");
          if (m_StandardWorkOrder.StandardWorkOrderKey > NullDefault.IntDefault)
            m_StandardWorkOrder.LoadByKey();
        }
        return m_StandardWorkOrder;
      }
    }

    int StandardWorkOrderKeyOfName()
    {
      var named = new Welririx.WorkManagement.StandardWorkOrder();
      named.Name = StandardWorkOrder.Name;
      return named.LoadByID().IsNoDataFound ? 0 : named.StandardWorkOrderKey;
    }

    IComponentCode Code(string column, string codeTable)
    {
      return new ComponentCode(codeTable, () => GetValue(column), v => SetValue(column, v));
    }

    public IComponentCode Priority { get { return Code("Priority", "WorkOrderPriority"); } }
    public IComponentCode Responsibility { get { return Code("Responsibility", "Responsibility"); } }
    public IComponentCode Authorization { get { return Code("Authorization", "Authorization"); } }
    public IComponentCode ScheduleGroup { get { return Code("ScheduleGroup", "ScheduleGroup"); } }
    public IComponentCode MaintenanceType { get { return Code("MaintenanceType", "MaintenanceType"); } }
    public IComponentCode Source { get { return Code("Source", "WorkOrderSource"); } }
    public IComponentCode Project { get { return Code("Project", "Project"); } }

    public double PlannedQuantity { get { return Get<double>("PlannedQuantity"); } set { SetValue("PlannedQuantity", value); } }
    public bool WorkdaysOnly { get { return Get<bool>("WorkdaysOnly"); } set { SetValue("WorkdaysOnly", value); } }
    public bool ValidOnWeekday { get { return Get<bool>("ValidOnWeekday"); } set { SetValue("ValidOnWeekday", value); } }
    public bool ValidOnWeekend { get { return Get<bool>("ValidOnWeekend"); } set { SetValue("ValidOnWeekend", value); } }
    public int TimeInterval { get { return Get<int>("TimeInterval"); } set { SetValue("TimeInterval", value); } }
    public string TimeIntervalUnit { get { return Get<string>("TimeIntervalUnit"); } set { SetValue("TimeIntervalUnit", value); } }

    /// <summary>Stored as "C" (completion date) or "S" (scheduled date).</summary>
    public RescheduleBy RescheduleMethod
    {
      get { return Converter.CastToString(GetValue("RescheduleMethod")).ToUpper() == "S" ? RescheduleBy.SchedulerDate : RescheduleBy.CompletionDate; }
      set { SetValue("RescheduleMethod", value == RescheduleBy.SchedulerDate ? "S" : "C"); }
    }

    DateTime DateOf(string column)
    {
      object v = GetValue(column);
      return v == null || Converter.CastToString(v).Length == 0 ? NullDefault.DateTimeDefault : Get<DateTime>(column);
    }

    void SetDate(string column, DateTime value)
    {
      SetValue(column, value == NullDefault.DateTimeDefault ? null : (object) value);
    }

    public DateTime ScheduledDateTime { get { return DateOf("ScheduledDateTime"); } set { SetDate("ScheduledDateTime", value); } }
    public DateTime CycleFromMonthDay { get { return DateOf("CycleFromMonthDay"); } set { SetDate("CycleFromMonthDay", value); } }
    public DateTime CycleToMonthDay { get { return DateOf("CycleToMonthDay"); } set { SetDate("CycleToMonthDay", value); } }
    public DateTime ExpireDate { get { return DateOf("ExpireDate"); } set { SetDate("ExpireDate", value); } }

    /// <summary>Stored as "Y" or "N", as the lookup searches it.</summary>
    public bool OnHold
    {
      get { return Converter.CastToString(GetValue("OnHold")).ToUpper() == "Y"; }
      set { SetValue("OnHold", value ? "Y" : "N"); }
    }

    public UserInfo UserInfo
    {
      get { return CurrentUser == null ? null : CurrentUser.UserInfo; }
    }

    public object GetOriginalDataValue(string column)
    {
      StoreRow row = DataStore.Find(TableName, DataStore.KeyOf(TableName), KeyValue);
      return row == null ? null : DataStore.Get(row, column);
    }

    /// <summary>Stores the key of the employee the assignee holds (its ID typed in names it; an unknown ID stores none).</summary>
    void StoreAssignedTo()
    {
      if (m_AssignedTo != null)
        SetValue("AssignedTo", m_AssignedTo.EmployeeKey);
    }

    public override Result Add()
    {
      SetValue("Activity", Activity.ActivityDefinitionKey);
      SetValue("StandardWorkOrder", StandardWorkOrderKeyOfName());
      StoreAssignedTo();
      if (GetValue("OnHold") == null)
        OnHold = false;
      return base.Add();
    }

    public override Result Update()
    {
      SetValue("Activity", Activity.ActivityDefinitionKey);
      SetValue("StandardWorkOrder", StandardWorkOrderKeyOfName());
      StoreAssignedTo();
      return base.Update();
    }

    /// <summary>Whether an order may fall on the day: weekdays when valid on weekdays, weekends only when valid on weekends and not working days only.</summary>
    bool ValidDay(DateTime day)
    {
      bool weekend = day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday;
      return weekend ? ValidOnWeekend && !WorkdaysOnly : ValidOnWeekday;
    }

    /// <summary>The day itself or the first day after it that an order may fall on.</summary>
    protected DateTime NextValidDay(DateTime day)
    {
      for (int i = 0; i < 7; i++)
        if (ValidDay(day.AddDays(i)))
          return day.AddDays(i);
      return day;
    }

    /// <summary>The date one time interval after the date, moved on to a day an order may fall on.</summary>
    public DateTime DetermineNextWorkOrderDateOffsetByInterval(IMaintenanceSchedule schedule, UserInfo userInfo, DateTime from)
    {
      int n = schedule.TimeInterval;
      DateTime next;
      switch ((schedule.TimeIntervalUnit ?? "D").ToUpper())
      {
        case "W": next = from.AddDays(7 * n); break;
        case "M": next = from.AddMonths(n); break;
        case "Y": next = from.AddYears(n); break;
        default: next = from.AddDays(n); break;
      }
      var own = schedule as MaintenanceSchedule;
      return own == null ? next : own.NextValidDay(next);
    }

    /// <summary>The columns of the generated work orders' list.</summary>
    protected static void PrepareWorkOrderTable(DataTable table)
    {
      foreach (string column in new[] { "gcWOnum", "gcAssetID", "woDate", "woActivity" })
        if (!table.Columns.Contains(column))
          table.Columns.Add(column, typeof(object));
    }

    /// <summary>Stores a work order of the schedule's activity for the asset at the date and lists it.</summary>
    protected Result AddWorkOrder(IAsset asset, DateTime date, DataTable table)
    {
      var order = new WorkOrder();
      order.CurrentUser = CurrentUser;
      order.Asset = asset.AssetKey;
      order.ActivityCode = Activity.ActivityCode;
      order.ScheduledDate = date;
      order.GeneratingMaintenanceSchedule = KeyValue;
      Result result = order.Add();
      if (result.IsSuccess)
        table.Rows.Add(order.WorkOrderNumber, asset.GetFormattedAssetID(), date, Activity.ActivityCode);
      return result;
    }
  }

  /// <summary>
  /// A maintenance schedule of one asset: work orders of its activity for the asset, due every
  /// time interval and/or every usage interval of the asset.
  /// </summary>
  public partial interface IUnitMaintenanceSchedule : IMaintenanceSchedule
  {
    int UnitScheduleKey { get; set; }
    IAsset Asset { get; }
    IAssetType AssetType { get; }
    /// <summary>The asset usage between orders; 0 when the schedule goes by time only.</summary>
    double UsageInterval { get; set; }
    /// <summary>The asset's total usage at which the next order is due.</summary>
    double UsageNextPM { get; set; }
    /// <summary>"O" while the schedule has open work orders, "C" when all are completed.</summary>
    string WorkOrderStatus { get; set; }
    bool IsUsageMaintenanceDue(IUnitMaintenanceSchedule schedule, UserInfo userInfo);
    DateTime DetermineNextWorkOrderDateOffsetByInterval(IMaintenanceSchedule schedule, UserInfo userInfo, DateTime from);
    Result GenerateScheduledMaintenanceWorkOrders(int scheduleKey, DateTime dueDate, IAccessUser user, ref DataTable generated);
  }

  public partial interface IUnitMaintenanceScheduleCollection : IComponentCollection
  {
    /// <summary>The asset whose schedules Load reads; all schedules while not set.</summary>
    int Asset { get; set; }
    Result Load(DBOperativeCollection operatives);
  }

  public partial class UnitMaintenanceSchedule : MaintenanceSchedule, IUnitMaintenanceSchedule
  {
    /// <summary>The result code of a schedule that has neither a time nor a usage interval.</summary>
    public const long NoIntervalCode = 68000;

    public UnitMaintenanceSchedule() : base("UnitMaintenanceSchedule", "UnitScheduleKey")
    {
    }

    public int UnitScheduleKey { get { return KeyValue; } set { KeyValue = value; } }
    public IAsset Asset { get { return Ref<Asset>("Asset"); } }
    public IAssetType AssetType { get { return Ref<AssetType>("AssetType"); } }
    public double UsageInterval { get { return Get<double>("UsageInterval"); } set { SetValue("UsageInterval", value); } }
    public double UsageNextPM { get { return Get<double>("UsageNextPM"); } set { SetValue("UsageNextPM", value); } }
    public string WorkOrderStatus { get { return Get<string>("WorkOrderStatus"); } set { SetValue("WorkOrderStatus", value); } }

    /// <summary>A new schedule's first usage due is one usage interval on from the asset's present usage.</summary>
    public override Result Add()
    {
      if (UsageInterval > 0 && UsageNextPM <= 0)
        UsageNextPM = TotalUsage(Asset.AssetKey) + UsageInterval;
      return base.Add();
    }

    static double TotalUsage(int assetKey)
    {
      return Converter.CastToDouble(DataStore.Get(DataStore.Find("Asset", "AssetKey", assetKey), "TotalUsage"));
    }

    /// <summary>Due by usage: the schedule has a usage interval and the asset's total usage reached the next usage due.</summary>
    public bool IsUsageMaintenanceDue(IUnitMaintenanceSchedule schedule, UserInfo userInfo)
    {
      return schedule.UsageInterval > 0 && TotalUsage(schedule.Asset.AssetKey) >= schedule.UsageNextPM;
    }

    /// <summary>Whether a work order the schedule generated is still open.</summary>
    bool HasOpenWorkOrder()
    {
      var orders = new WorkOrderCollection();
      orders.GeneratingMaintenanceSchedule = UnitScheduleKey;
      orders.Load();
      return orders.Any(o => !o.IsCompleted);
    }

    /// <summary>
    /// Generates the schedule's work orders due by the due date into the list: a schedule
    /// rescheduled by its scheduled date gets one order for every date due (each the interval
    /// after the one before); one rescheduled by completion gets one order, unless an order it
    /// generated is still open. A schedule due by usage gets one order at the due date and its
    /// next usage due moves on by the usage interval. Schedules on hold or expired get none; a
    /// schedule with neither interval cannot generate.
    /// </summary>
    public Result GenerateScheduledMaintenanceWorkOrders(int scheduleKey, DateTime dueDate, IAccessUser user, ref DataTable generated)
    {
      if (generated == null)
        generated = new DataTable();
      PrepareWorkOrderTable(generated);
      if (UnitScheduleKey != scheduleKey || GetOriginalDataValue("UnitScheduleKey") == null)
      {
        UnitScheduleKey = scheduleKey;
        Result load = LoadByKey();
        if (!load.IsSuccess || load.IsNoDataFound)
          return load;
      }
      if (TimeInterval <= 0 && UsageInterval <= 0)
        return new Result(this, NoIntervalCode, ResultSeverity.Error, "The schedule has neither a time nor a usage interval.");
      if (OnHold || (ExpireDate != NullDefault.DateTimeDefault && ExpireDate < DateTime.Today))
        return Result.Success;

      Result result = Result.Success;
      int before = generated.Rows.Count;
      if (IsUsageMaintenanceDue(this, UserInfo))
      {
        result += AddWorkOrder(Asset, NextValidDay(dueDate), generated);
        UsageNextPM = TotalUsage(Asset.AssetKey) + UsageInterval;
      }
      else if (TimeInterval > 0 && ScheduledDateTime != NullDefault.DateTimeDefault && ScheduledDateTime <= dueDate)
      {
        if (RescheduleMethod == RescheduleBy.SchedulerDate)
        {
          while (result.IsSuccess && ScheduledDateTime <= dueDate)
          {
            result += AddWorkOrder(Asset, ScheduledDateTime, generated);
            ScheduledDateTime = DetermineNextWorkOrderDateOffsetByInterval(this, UserInfo, ScheduledDateTime);
          }
        }
        else if (!HasOpenWorkOrder())
          result += AddWorkOrder(Asset, ScheduledDateTime, generated);
      }
      if (result.IsSuccess && generated.Rows.Count > before)
        result += base.Update();
      return result;
    }
  }

  public partial class UnitMaintenanceScheduleCollection : DataComponentCollection<UnitMaintenanceSchedule>, IUnitMaintenanceScheduleCollection
  {
    int m_Asset = NullDefault.IntDefault;

    public int Asset { get { return m_Asset; } set { m_Asset = value; } }

    public override Result Load()
    {
      int asset = Asset;
      if (asset > NullDefault.IntDefault)
      {
        Result result = LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "Asset")) == asset);
        return Count == 0 ? Result.NoDataFound : result;
      }
      return Load(new DBOperativeCollection());
    }
  }

  /// <summary>A maintenance schedule of an asset group: orders of its activity for the group's assets.</summary>
  public partial interface IGroupScheduledMaintenance : IMaintenanceSchedule
  {
    int GroupScheduleKey { get; set; }
    IAssetGroup AssetGroup { get; }
    /// <summary>The unit of the time interval (D, W, M or Y).</summary>
    string IntervalUnitOfMeasure { get; }
  }

  public partial interface IGroupScheduledMaintenanceCollection : IComponentCollection
  {
    Result Load(DBOperativeCollection operatives);
  }

  public partial class GroupScheduledMaintenance : MaintenanceSchedule, IGroupScheduledMaintenance
  {
    AssetGroup m_Group;

    public GroupScheduledMaintenance() : base("GroupScheduledMaintenance", "GroupScheduleKey")
    {
    }

    public int GroupScheduleKey { get { return KeyValue; } set { KeyValue = value; } }
    public string IntervalUnitOfMeasure { get { return TimeIntervalUnit; } }

    protected override void OnLoaded()
    {
      base.OnLoaded();
      m_Group = null;
    }

    /// <summary>The asset group, by key as stored or by the group id typed in.</summary>
    public IAssetGroup AssetGroup
    {
      get
      {
        if (m_Group == null)
        {
          m_Group = new AssetGroup();
          m_Group.CurrentUser = CurrentUser;
          m_Group.GroupKey = Get<int>("AssetGroup");
          if (m_Group.GroupKey > NullDefault.IntDefault)
            m_Group.LoadByKey();
          else
            m_Group.AssetGroupID = "";
        }
        return m_Group;
      }
    }

    void ResolveGroup()
    {
      IAssetGroup group = AssetGroup;
      if (!string.IsNullOrEmpty(group.AssetGroupID))
        group.LoadByID();
      SetValue("AssetGroup", group.GroupKey);
    }

    public override Result Add()
    {
      ResolveGroup();
      return base.Add();
    }

    public override Result Update()
    {
      ResolveGroup();
      return base.Update();
    }
  }

  public partial class GroupScheduledMaintenanceCollection : DataComponentCollection<GroupScheduledMaintenance>, IGroupScheduledMaintenanceCollection
  {
    public override Result Load()
    {
      int group = AssetGroup;
      if (group > 0)
      {
        Result result = LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "AssetGroup")) == group);
        return Count == 0 ? Result.NoDataFound : result;
      }
      return Load(new DBOperativeCollection());
    }
  }
}
