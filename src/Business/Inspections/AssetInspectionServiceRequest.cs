using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.CRM;

namespace Welririx.AssetManagement
{
  /// <summary>The link of an inspection (its common record) to a CRM service request.</summary>
  public partial interface IAssetInspectionServiceRequest : IComponent
  {
    IAssetInspection AssetInspection { get; }
    IServiceRequest ServiceRequest { get; }
  }

  public partial interface IAssetInspectionServiceRequestCollection : IComponentCollection
  {
    /// <summary>The number of the request whose links Load loads; 0 loads all.</summary>
    int ServiceRequest { get; set; }
  }

  public partial class AssetInspectionServiceRequest : DataComponent, IAssetInspectionServiceRequest
  {
    /// <summary>The code Add answers when the inspection is linked to the request already.</summary>
    public const long AlreadyLinkedCode = 6011;

    public AssetInspectionServiceRequest() : base("AssetInspectionServiceRequest", "LinkKey")
    {
    }

    public IAssetInspection AssetInspection { get { return Ref<AssetInspection>("AssetInspection"); } }
    public IServiceRequest ServiceRequest { get { return Ref<ServiceRequest>("ServiceRequest"); } }

    /// <summary>Stores the link; a link that is there already is refused with code 6011.</summary>
    public override Result Add()
    {
      int insp = AssetInspection.CommonInspectionKey;
      int request = ServiceRequest.ServiceRequestNumber;
      bool linked = DataStore.Table(TableName).Any(r =>
        Converter.CastToInt(DataStore.Get(r, "AssetInspection")) == insp
        && Converter.CastToInt(DataStore.Get(r, "ServiceRequest")) == request);
      if (linked)
        return new Result(this, AlreadyLinkedCode, ResultSeverity.Error, "The inspection is linked to the service request already.");
      return Insert();
    }
  }

  public partial class AssetInspectionServiceRequestCollection : DataComponentCollection<AssetInspectionServiceRequest>, IAssetInspectionServiceRequestCollection
  {
    public int ServiceRequest { get; set; }

    public override Result Load()
    {
      return LoadWhere(r => ServiceRequest == 0 || Converter.CastToInt(DataStore.Get(r, "ServiceRequest")) == ServiceRequest);
    }
  }
}
