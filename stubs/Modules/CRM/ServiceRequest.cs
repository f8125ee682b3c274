// Stand-in for the Customer Service module's service requests (Welririx.CRM): a request raised by
// a caller (a row of ServiceRequest keyed by its number), of a request type (a row of
// RequestType known by its code), against an asset, called in and resolved at given times; a
// request type says whether and how an asset inspection may be made for it.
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
    ServiceRequestAssetType AssetType { get; }
    /// <summary>Whether an asset inspection may be made for requests of this type.</summary>
    bool AllowAssetInsp { get; }
    /// <summary>The key of the inspection type the request suggests; 1 for none.</summary>
    int AssetInspType { get; }
    bool InclAssetInInsp { get; }
    bool InclCommentsInInsp { get; }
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

    public ServiceRequestAssetType AssetType { get { return Ref<ServiceRequestAssetType>("AssetType"); } }
    public bool AllowAssetInsp { get { return Get<bool>("AllowAssetInsp"); } }
    public int AssetInspType { get { return Get<int>("AssetInspType"); } }
    public bool InclAssetInInsp { get { return Get<bool>("InclAssetInInsp"); } }
    public bool InclCommentsInInsp { get { return Get<bool>("InclCommentsInInsp"); } }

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
    ServiceRequestAsset Asset { get; }
    string Comments { get; set; }
  }

  public partial class ServiceRequest : DataComponent, IServiceRequest
  {
    public ServiceRequest() : base("ServiceRequest", "ServiceRequestNumber") { }

    public int ServiceRequestNumber { get { return KeyValue; } set { KeyValue = value; } }
    public IRequestType RequestType { get { return Ref<RequestType>("RequestType"); } }
    public DateTime InitiatedDateTime { get { return Get<DateTime>("InitiatedDateTime"); } set { SetValue("InitiatedDateTime", value); } }
    public DateTime ResolvedDateTime { get { return Get<DateTime>("ResolvedDateTime"); } set { SetValue("ResolvedDateTime", value); } }
    public ServiceRequestAsset Asset { get { return Ref<ServiceRequestAsset>("Asset"); } }
    public string Comments { get { return Get<string>("Comments") ?? ""; } set { SetValue("Comments", value); } }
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

  /// <summary>The asset a request is about, as the CRM module sees the asset table: key and type.</summary>
  public partial class ServiceRequestAsset : DataComponent
  {
    public ServiceRequestAsset() : base("Asset", "AssetKey") { }

    public int AssetKey { get { return KeyValue; } set { KeyValue = value; } }
    public ServiceRequestAssetType AssetType { get { return Ref<ServiceRequestAssetType>("AssetType"); } }
  }

  /// <summary>An asset type, as the CRM module refers to it: its key.</summary>
  public partial class ServiceRequestAssetType : DataComponent
  {
    public ServiceRequestAssetType() : base("AssetType", "AssetType") { }

    public int AssetType { get { return KeyValue; } set { KeyValue = value; } }
  }
}
