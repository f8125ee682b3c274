// Stand-in for the Work Management module's work order (Welririx.WorkManagement): a row of the
// WorkOrder table keyed by its number; IsCompleted holds "Y" or "N" as the module stores it.
using Welririx.Core.Business;

namespace Welririx.WorkManagement
{
  public partial interface IWorkOrder : IComponent
  {
    int WorkOrderNumber { get; set; }
    bool IsCompleted { get; }
  }

  public partial class WorkOrder : DataComponent, IWorkOrder
  {
    public WorkOrder() : base("WorkOrder", "WorkOrderNumber") { }

    public int WorkOrderNumber { get { return KeyValue; } set { KeyValue = value; } }

    /// <summary>Whether the order is completed ("Y").</summary>
    public bool IsCompleted { get { return Get<string>("IsCompleted") == "Y"; } }
  }
}
