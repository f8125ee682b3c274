using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Water
{
  /// <summary>
  /// The lookup of the service inspections of water mains (asset type 10): its page, and the
  /// deletion of an inspection with its common record.
  /// </summary>
  public class WaterMainLookupServiceInspApplet : LookupServiceInspApplet
  {
    protected override int m_AssetType { get { return 10; } }

    protected override string PageUrl
    {
      get { return PagePath + "/Inspections/LookupServiceInsp.ascx"; }
    }

    /// <summary>The result grid of its page, which the selection is read from.</summary>
    protected override string GetGridName()
    {
      return "gLookupInsp";
    }

    /// <summary>Deletes the inspection of the number and its common record, in one transaction.</summary>
    protected override Result DeleteInspection(int InspType)
    {
      var insp = (IComponent) NewComponent("Welririx.AssetManagement.ServiceInspection");
      insp.PrimaryKey = InspType;
      Result result = insp.LoadByKey();
      if (!result.IsSuccess || result.IsNoDataFound)
        return result;

      var common = (IAssetInspection) NewComponent("Welririx.AssetManagement.AssetInspection");
      common.AssetType.AssetType = m_AssetType;
      common.Source = AssetInspectionSource.Service;
      common.InspectionNumber = InspType;
      Result found = common.Load();

      result = insp.BeginTransaction();
      result += insp.Delete();
      if (result.IsSuccess && found.IsSuccess && !found.IsNoDataFound)
        result += common.Delete();
      result += result.IsSuccess ? insp.CommitTransaction() : insp.RollBackTransaction();
      return result;
    }
  }
}
