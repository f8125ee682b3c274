// Stand-in for the Work Management module's standard work orders (Welririx.WorkManagement): the
// key of a standard work order.
namespace Welririx.WorkManagement
{
  public partial interface IStandardWorkOrder
  {
    int StandardWorkOrderKey { get; set; }
  }

  public partial class StandardWorkOrder
  {
    public int StandardWorkOrderKey { get { return KeyValue; } set { KeyValue = value; } }
  }
}
