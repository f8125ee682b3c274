// Stand-in for the Customer Service module's service requests (Welririx.CRM): a request raised by
// a caller (a row of ServiceRequest keyed by its number), of a request type (a row of
// RequestType known by its code), against an asset, called in and resolved at given times.
using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.CRM
{
  public partial interface IRequestType : IComponent
  {
    string RequestType { get; set; }
  }

  public partial class RequestType : DataComponent, IRequestType
  {
    public RequestType() : base("RequestType", "RequestTypeKey") { }

    /// <summary>
    /// The type's code. Setting it points the component at the type of that code (its key
    /// follows, so a request that refers to it stores that key).
    /// </summary>
    string IRequestType.RequestType
    {
      get { return Get<string>("RequestType"); }
      set
      {
        StoreRow row = Find(value);
        if (row != null)
          LoadFrom(row);
        else
        {
          Clear();
          SetValue("RequestType", value);
        }
      }
    }

    /// <summary>Loads the type of the code held; NoDataFound when there is none.</summary>
    public new Result LoadByID()
    {
      StoreRow row = Find(((IRequestType) this).RequestType);
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }

    static StoreRow Find(string code)
    {
      if (string.IsNullOrEmpty(code) || !DataStore.HasTable("RequestType")) return null;
      return DataStore.Table("RequestType").FirstOrDefault(r => string.Equals(Converter.CastToString(DataStore.Get(r, "RequestType")), code, StringComparison.OrdinalIgnoreCase));
    }
  }

  public partial interface IServiceRequest : IComponent
  {
    int ServiceRequestNumber { get; set; }
    IRequestType RequestType { get; }
    DateTime InitiatedDateTime { get; set; }
    DateTime ResolvedDateTime { get; set; }
  }

  public partial class ServiceRequest : DataComponent, IServiceRequest
  {
    public ServiceRequest() : base("ServiceRequest", "ServiceRequestNumber") { }

    public int ServiceRequestNumber { get { return KeyValue; } set { KeyValue = value; } }
    public IRequestType RequestType { get { return LoadedRef<RequestType>("RequestType"); } }
    public DateTime InitiatedDateTime { get { return Get<DateTime>("InitiatedDateTime"); } set { SetValue("InitiatedDateTime", value); } }
    public DateTime ResolvedDateTime { get { return Get<DateTime>("ResolvedDateTime"); } set { SetValue("ResolvedDateTime", value); } }
  }

  public partial interface IServiceRequestCollection : IComponentCollection
  {
  }

  /// <summary>The requests that operatives (common ids of ServiceRequest) select.</summary>
  public partial class ServiceRequestCollection : DataComponentCollection<ServiceRequest>, IServiceRequestCollection
  {
    public override Result Load()
    {
      return LoadWhere(row => true);
    }
  }
}
