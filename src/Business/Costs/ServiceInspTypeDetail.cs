using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// A detail page set up for an inspection type (InspTypeKey): the page (ServiceInspDetailKey, a
  /// row of ServiceInspDetail with its class name, title, display order, effective and expire
  /// dates and the condition that adds it) shown as a tab of the type's inspections.
  /// </summary>
  public partial class ServiceInspTypeDetail : DataComponent
  {
    public ServiceInspTypeDetail() : base("ServiceInspTypeDetail", "ServiceInspTypeDetailKey")
    {
      DataStore.RegisterReference("ServiceInspTypeDetail", "ServiceInspDetailKey", "ServiceInspDetail");
    }

    public int ServiceInspTypeDetailKey { get { return KeyValue; } set { KeyValue = value; } }
    public int InspTypeKey { get { return Get<int>("InspTypeKey"); } set { SetValue("InspTypeKey", value); } }
  }

  public partial class ServiceInspTypeDetailCollection : DataComponentCollection<ServiceInspTypeDetail>
  {
    public override Result Load()
    {
      return LoadWhere(row => true);
    }
  }
}
