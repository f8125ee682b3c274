// Stand-in for the CRM module's service request (Welririx.CRM): a row of the ServiceRequest table
// keyed by its number, with its request type (what an inspection made for the request takes from
// it), the asset it is about and its comments.
using Welririx.Core.Business;

namespace Welririx.CRM
{
  public partial interface IServiceRequest : IComponent
  {
    int ServiceRequestNumber { get; set; }
    ServiceRequestType RequestType { get; }
    ServiceRequestAsset Asset { get; }
    string Comments { get; set; }
  }

  public partial class ServiceRequest : DataComponent, IServiceRequest
  {
    public ServiceRequest() : base("ServiceRequest", "ServiceRequestNumber") { }

    public int ServiceRequestNumber { get { return KeyValue; } set { KeyValue = value; } }
    public ServiceRequestType RequestType { get { return Ref<ServiceRequestType>("RequestType"); } }
    public ServiceRequestAsset Asset { get { return Ref<ServiceRequestAsset>("Asset"); } }

    public string Comments
    {
      get { return Get<string>("Comments") ?? ""; }
      set { SetValue("Comments", value); }
    }
  }

  /// <summary>
  /// A kind of service request: its code, the asset type it is about, and whether an asset
  /// inspection may be made for it (of which inspection type, with the request's asset and comments).
  /// </summary>
  public partial class ServiceRequestType : DataComponent
  {
    public ServiceRequestType() : base("ServiceRequestType", "RequestTypeKey") { }

    public int RequestTypeKey { get { return KeyValue; } set { KeyValue = value; } }
    public string RequestType { get { return Get<string>("RequestType"); } }
    public ServiceRequestAssetType AssetType { get { return Ref<ServiceRequestAssetType>("AssetType"); } }
    public bool AllowAssetInsp { get { return Get<bool>("AllowAssetInsp"); } }
    /// <summary>The key of the inspection type the request suggests; 1 for none.</summary>
    public int AssetInspType { get { return Get<int>("AssetInspType"); } }
    public bool InclAssetInInsp { get { return Get<bool>("InclAssetInInsp"); } }
    public bool InclCommentsInInsp { get { return Get<bool>("InclCommentsInInsp"); } }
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
