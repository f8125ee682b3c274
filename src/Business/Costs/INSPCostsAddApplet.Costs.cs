using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.WorkManagement;

namespace Welririx.AssetManagement
{
  /// <summary>The inspection costs applet's helpers that its rules call.</summary>
  public partial class INSPCostsAddApplet
  {
    /// <summary>
    /// Loads a cost list again with the costs of the inspection held in state (source, asset type
    /// and inspection number), so its grid shows what was stored.
    /// </summary>
    private Result ReloadCostCollection(IComponentCollection costs)
    {
      string table = costs.GetType().Name;
      if (table.EndsWith("Collection"))
        table = table.Substring(0, table.Length - "Collection".Length);
      var ops = new DBOperativeCollection();
      ops.Add(new IDOperativeByCommonID("AssetManagement", table + ".Source", ComparisonOperator.Equal, Converter.CastToString(GetStateValue(SV_SOURCE))));
      ops.Add(new IDOperativeByCommonID("AssetManagement", table + ".AssetType", ComparisonOperator.Equal, Converter.CastToInt(GetStateValue(SV_COMPTYPE))));
      ops.Add(new IDOperativeByCommonID("AssetManagement", table + ".InspectionKey", ComparisonOperator.Equal, Converter.CastToInt(GetStateValue(SV_INSPKEY))));
      Result result = costs.Load(ops);
      return result.IsNoDataFound ? Result.Success : result;
    }

    /// <summary>
    /// Writes one record of a professional's hours: the contractor (by contractor id), the hours
    /// of the record, the rate typed on the form and the budget numbers, for the inspection held
    /// in state.
    /// </summary>
    private Result AddProfessionalUsageRecord(DateTime chargeStart, DateTime chargeEnd, double days, double percentageHours, ResourceUsageParams profParams)
    {
      Result result = Result.Success;
      IAssetInspectionContractorCost panel = (IAssetInspectionContractorCost)CompList.GetByID("ContractorInspectionCost");
      IAssetInspectionLaborCost values = (IAssetInspectionLaborCost)CompList.GetByID("persist");
      IAssetInspectionContractorCost cost = (IAssetInspectionContractorCost)NewComponent("Welririx.AssetManagement.AssetInspectionContractorCost");
      cost.CopyFrom(panel);

      double hours = profParams.Usage;
      if (days > 0)
        result += ResourceUsageUtils.CalculateUsagePercentage(profParams.Usage, days, percentageHours, ref hours);

      cost.Usage = hours;
      cost.Comments = profParams.Comments;
      cost.ChargeDateTime = chargeStart;
      cost.ChargeDateTimeEnd = chargeEnd;
      cost.ContractorContact.ContractorId = profParams.ContractorID;
      cost.ContractorContact.LoadByContractorId();
      cost.InspectionKey = Converter.CastToInt(GetStateValue(SV_INSPKEY));
      cost.AssetType.AssetType = Converter.CastToInt(GetStateValue(SV_COMPTYPE));
      cost.InspectionType = Converter.CastToInt(GetStateValue(SV_INSPTYPEKEY));
      cost.Source = (AssetInspectionSource)GetStateValue(SV_SOURCE).ToString().Trim()[0];
      cost.Rate = values.Rate;
      cost.TotalCost = (decimal)((double)cost.Rate * cost.Usage);
      cost.DestinationBudgetKey = values.DestinationBudgetKey.BudgetNumberKey > 1 ? values.DestinationBudgetKey : null;
      cost.SourceBudgetKey = values.SourceBudgetKey.BudgetNumberKey > 1 ? values.SourceBudgetKey : null;

      result = cost.BeginTransaction("AddProfCost");
      if (result.IsSuccess)
        result = cost.Add();
      if (result.IsSuccess)
        cost.CommitTransaction("AddProfCost");
      else
        cost.RollBackTransaction("AddProfCost");
      return result;
    }
  }
}
