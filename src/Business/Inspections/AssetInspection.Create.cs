using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.CRM;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// Creating an inspection: the common record is added together with the asset type's own
  /// inspection (ServInspForAssetType) and, when a service request is given, its link to it.
  /// </summary>
  public partial interface IAssetInspection
  {
    /// <summary>The asset type's own inspection record that this common record stands for.</summary>
    IComponent ServInspForAssetType { get; set; }
    /// <summary>
    /// Adds the asset type's inspection, then the common record for it (and the link to the
    /// request when it has a number), in one transaction. sendNotice is the request's
    /// notification, which the module does not send.
    /// </summary>
    Result Add(IServiceRequest request, bool sendNotice);
    /// <summary>Calculates the inspection's condition indexes and records their values.</summary>
    Result CalculateInspectionIndexes(IComponent inspection);
  }

  public partial interface IAssetInspectionServiceRequestCollection
  {
    /// <summary>Whether loads read one page of records at a time.</summary>
    bool AutoPage { get; set; }
  }

  public partial class AssetInspectionServiceRequestCollection
  {
    public bool AutoPage { get; set; }
  }

  public partial class AssetInspection
  {
    public IComponent ServInspForAssetType { get; set; }

    public Result Add(IServiceRequest request, bool sendNotice)
    {
      IComponent insp = ServInspForAssetType;
      if (insp == null)
        return new Result(this, 1, ResultSeverity.Error, "No inspection to add.");

      Result result = BeginTransaction();
      result += insp.Add();
      if (result.IsSuccess)
      {
        InspectionNumber = insp.PrimaryKey;
        Source = AssetInspectionSource.Service;
        int asset = Converter.CastToInt(insp.GetProperty("Asset.AssetKey"));
        SetValue("Asset", asset);
        SetValue("AssetType", Converter.CastToInt(insp.GetProperty("Asset.AssetType.AssetType")));
        InspectionType = Converter.CastToString(insp.GetProperty("InspectionType.InspectionType"));
        ScheduledDateTime = (DateTime) insp.GetProperty("InitiatedDateTime");
        CompletedDateTime = (DateTime) insp.GetProperty("CompletedDateTime");
        CommonInspectionKey = 0;
        result += Insert();
      }
      if (result.IsSuccess && request != null && request.ServiceRequestNumber > 1)
      {
        var link = new AssetInspectionServiceRequest { CurrentUser = CurrentUser };
        link.SetProperty("AssetInspection.CommonInspectionKey", CommonInspectionKey);
        link.SetProperty("ServiceRequest.ServiceRequestNumber", request.ServiceRequestNumber);
        result += link.Add();
      }
      result += result.IsSuccess ? CommitTransaction() : RollBackTransaction();
      return result;
    }

    /// <summary>
    /// Calculates the condition indexes of the record's asset type over the stored inspection, in
    /// calculation order, each by its event handler, and records each value as the inspection's,
    /// dated when it was completed (or scheduled), in one transaction.
    /// </summary>
    public Result CalculateInspectionIndexes(IComponent inspection)
    {
      var indexes = new AssetInspectionIndexCollection { CurrentUser = CurrentUser, AssetType = AssetType.AssetType };
      var values = new Dictionary<int, double>();
      Result result = inspection.LoadByKey();
      result += indexes.Load();
      result += indexes.Calculate(inspection, values);
      if (result.HasFailed)
        return result;
      result = BeginTransaction();
      foreach (AssetInspectionIndex index in indexes.Where(i => values.ContainsKey(i.InspectionIndexKey)))
      {
        var history = new AssetIndexHistory { CurrentUser = CurrentUser };
        history.Index = index;
        history.IndexValue = values[index.InspectionIndexKey];
        history.Asset = Asset;
        history.Inspection = InspectionNumber;
        history.InspectionCategory = "service";
        history.WorkOrder = 1;
        history.InspectionDate = CompletedDateTime != default(DateTime) ? CompletedDateTime : ScheduledDateTime;
        result += history.AddIndexHistory();
      }
      result += result.IsSuccess ? CommitTransaction() : RollBackTransaction();
      return result;
    }
  }
}
