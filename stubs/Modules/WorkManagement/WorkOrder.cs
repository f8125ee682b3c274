// Stand-in for the Work Management module's work orders (Welririx.WorkManagement): a work order,
// known by its number.
using Welririx.Core.Business;

namespace Welririx.WorkManagement
{
  public partial interface IWorkOrder : IComponent
  {
    int WorkOrderNumber { get; set; }
  }

  public partial class WorkOrder : DataComponent, IWorkOrder
  {
    public WorkOrder() : base("WorkOrder", "WorkOrderNumber")
    {
    }

    public int WorkOrderNumber
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }
  }
}
