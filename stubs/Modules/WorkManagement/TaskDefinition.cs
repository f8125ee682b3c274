// Stand-in for the Work Management module's task definitions (Welririx.WorkManagement): the tasks
// of an activity and the resources each task needs (labor, vehicles, fleet and plant equipment,
// tools, extra items, contractors), with the usage and quantity that cost them.
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;
using Welririx.Resources;

namespace Welririx.WorkManagement
{
  public partial interface ITaskDefinition : IComponent
  {
    int TaskDefinitionKey { get; set; }
    /// <summary>Whether the task's resources are spent once a work order rather than per unit of work.</summary>
    bool IsFixedCost { get; set; }
    ITaskLaborCollection LaborTasks { get; }
    ITaskVehicleCollection TaskVehicles { get; }
    ITaskFleetEquipmentCollection TaskFleetEquUnits { get; }
    ITaskPlantEquipmentCollection TaskPlantEquUnits { get; }
    ITaskToolCollection TaskTools { get; }
    ITaskExtraItemCollection TaskExtraItems { get; }
    ITaskContractorCollection TaskContractors { get; }
  }

  public partial interface ITaskDefinitionCollection : IComponentCollection { }

  public partial class TaskDefinition : DataComponent, ITaskDefinition
  {
    public TaskDefinition() : base("TaskDefinition", "TaskDefinitionKey") { }

    public int TaskDefinitionKey { get { return KeyValue; } set { KeyValue = value; } }
    public bool IsFixedCost { get { return Get<bool>("IsFixedCost"); } set { SetValue("IsFixedCost", value); } }

    public ITaskLaborCollection LaborTasks { get { return Lines<TaskLaborCollection>(); } }
    public ITaskVehicleCollection TaskVehicles { get { return Lines<TaskVehicleCollection>(); } }
    public ITaskFleetEquipmentCollection TaskFleetEquUnits { get { return Lines<TaskFleetEquipmentCollection>(); } }
    public ITaskPlantEquipmentCollection TaskPlantEquUnits { get { return Lines<TaskPlantEquipmentCollection>(); } }
    public ITaskToolCollection TaskTools { get { return Lines<TaskToolCollection>(); } }
    public ITaskExtraItemCollection TaskExtraItems { get { return Lines<TaskExtraItemCollection>(); } }
    public ITaskContractorCollection TaskContractors { get { return Lines<TaskContractorCollection>(); } }

    T Lines<T>() where T : ITaskLines, new()
    {
      var lines = new T();
      lines.CurrentUser = CurrentUser;
      lines.Load(TaskDefinitionKey);
      return lines;
    }
  }

  /// <summary>The task definitions of an activity.</summary>
  public partial class TaskDefinitionCollection : DataComponentCollection<TaskDefinition>, ITaskDefinitionCollection
  {
    public int Activity { get; set; }

    public override Result Load()
    {
      int activity = Activity;
      return LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "ActivityDefinition")) == activity);
    }
  }

  /// <summary>A task's resource lines of one kind, loaded by the task's key.</summary>
  public interface ITaskLines
  {
    IAccessUser CurrentUser { get; set; }
    Result Load(int taskDefinition);
  }

  public abstract class TaskLineCollection<T> : DataComponentCollection<T>, ITaskLines where T : DataComponent, new()
  {
    int m_Task;

    public Result Load(int taskDefinition)
    {
      m_Task = taskDefinition;
      return Load();
    }

    public override Result Load()
    {
      int task = m_Task;
      return LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "TaskDefinition")) == task);
    }
  }

  public partial interface ITaskLabor : IComponent
  {
    double StandardCompletionHours { get; }
    double RequiredQuantity { get; }
    JobClassification JobClassification { get; }
  }

  public partial class TaskLabor : DataComponent, ITaskLabor
  {
    public TaskLabor() : base("TaskLabor", "TaskLaborKey") { }
    public double StandardCompletionHours { get { return Get<double>("StandardCompletionHours"); } }
    public double RequiredQuantity { get { return Get<double>("RequiredQuantity"); } }
    public JobClassification JobClassification { get { return Ref<JobClassification>("JobClassification"); } }
  }

  public partial interface ITaskLaborCollection : IComponentCollection { }
  public partial class TaskLaborCollection : TaskLineCollection<TaskLabor>, ITaskLaborCollection { }

  public partial interface ITaskVehicle : IComponent
  {
    double StandardUsageTime { get; }
    double QuantityRequired { get; }
    VehicleType RequiredVehicleType { get; }
  }

  public partial class TaskVehicle : DataComponent, ITaskVehicle
  {
    public TaskVehicle() : base("TaskVehicle", "TaskVehicleKey") { }
    public double StandardUsageTime { get { return Get<double>("StandardUsageTime"); } }
    public double QuantityRequired { get { return Get<double>("QuantityRequired"); } }
    public VehicleType RequiredVehicleType { get { return Ref<VehicleType>("RequiredVehicleType"); } }
  }

  public partial interface ITaskVehicleCollection : IComponentCollection { }
  public partial class TaskVehicleCollection : TaskLineCollection<TaskVehicle>, ITaskVehicleCollection { }

  public partial interface ITaskFleetEquipment : IComponent
  {
    double StandardUsageTime { get; }
    double QuantityRequired { get; }
    FleetEquipmentType EquipmentType { get; }
  }

  public partial class TaskFleetEquipment : DataComponent, ITaskFleetEquipment
  {
    public TaskFleetEquipment() : base("TaskFleetEquipment", "TaskFleetEquipmentKey") { }
    public double StandardUsageTime { get { return Get<double>("StandardUsageTime"); } }
    public double QuantityRequired { get { return Get<double>("QuantityRequired"); } }
    public FleetEquipmentType EquipmentType { get { return Ref<FleetEquipmentType>("EquipmentType"); } }
  }

  public partial interface ITaskFleetEquipmentCollection : IComponentCollection { }
  public partial class TaskFleetEquipmentCollection : TaskLineCollection<TaskFleetEquipment>, ITaskFleetEquipmentCollection { }

  public partial interface ITaskPlantEquipment : IComponent
  {
    double StandardUsageTime { get; }
    double QuantityRequired { get; }
    PlantEquipmentType EquipmentType { get; }
  }

  public partial class TaskPlantEquipment : DataComponent, ITaskPlantEquipment
  {
    public TaskPlantEquipment() : base("TaskPlantEquipment", "TaskPlantEquipmentKey") { }
    public double StandardUsageTime { get { return Get<double>("StandardUsageTime"); } }
    public double QuantityRequired { get { return Get<double>("QuantityRequired"); } }
    public PlantEquipmentType EquipmentType { get { return Ref<PlantEquipmentType>("EquipmentType"); } }
  }

  public partial interface ITaskPlantEquipmentCollection : IComponentCollection { }
  public partial class TaskPlantEquipmentCollection : TaskLineCollection<TaskPlantEquipment>, ITaskPlantEquipmentCollection { }

  public partial interface ITaskTool : IComponent
  {
    double StandardUsage { get; }
    double QuantityRequired { get; }
    Tool Tool { get; }
  }

  public partial class TaskTool : DataComponent, ITaskTool
  {
    public TaskTool() : base("TaskTool", "TaskToolKey") { }
    public double StandardUsage { get { return Get<double>("StandardUsage"); } }
    public double QuantityRequired { get { return Get<double>("QuantityRequired"); } }
    public Tool Tool { get { return Ref<Tool>("Tool"); } }
  }

  public partial interface ITaskToolCollection : IComponentCollection { }
  public partial class TaskToolCollection : TaskLineCollection<TaskTool>, ITaskToolCollection { }

  public partial interface ITaskExtraItem : IComponent
  {
    double StandardUsageTime { get; }
    double QuantityRequired { get; }
    ExtraItem ExtraItem { get; }
  }

  public partial class TaskExtraItem : DataComponent, ITaskExtraItem
  {
    public TaskExtraItem() : base("TaskExtraItem", "TaskExtraItemKey") { }
    public double StandardUsageTime { get { return Get<double>("StandardUsageTime"); } }
    public double QuantityRequired { get { return Get<double>("QuantityRequired"); } }
    public ExtraItem ExtraItem { get { return Ref<ExtraItem>("ExtraItem"); } }
  }

  public partial interface ITaskExtraItemCollection : IComponentCollection { }
  public partial class TaskExtraItemCollection : TaskLineCollection<TaskExtraItem>, ITaskExtraItemCollection { }

  public partial interface ITaskContractor : IComponent
  {
    double StandardUsageHours { get; }
    decimal Rate { get; }
  }

  public partial class TaskContractor : DataComponent, ITaskContractor
  {
    public TaskContractor() : base("TaskContractor", "TaskContractorKey") { }
    public double StandardUsageHours { get { return Get<double>("StandardUsageHours"); } }
    public decimal Rate { get { return Get<decimal>("Rate"); } }
  }

  public partial interface ITaskContractorCollection : IComponentCollection { }
  public partial class TaskContractorCollection : TaskLineCollection<TaskContractor>, ITaskContractorCollection { }
}
