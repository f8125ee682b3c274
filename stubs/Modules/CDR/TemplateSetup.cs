// Stand-in for the Community Development module (Welririx.CDR): its product families (building,
// case, license, planning, project, use) and the template set up for each family, which says
// whether records of the family may be created from an asset.
using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.CDR
{
  public enum CDRProductFamily
  {
    All,
    Building,
    Case,
    Enforcement,
    License,
    Licensing,
    Planning,
    Project,
    Use,
    Cdrmodule
  }

  public partial interface ITemplateSetup : IComponent
  {
    CDRProductFamily CDRProductFamily { get; set; }
    /// <summary>Whether assets offer to create a record of the family.</summary>
    bool ShowAsset { get; set; }
  }

  /// <summary>The template of one family: a row of TemplateSetup keyed by the family's name.</summary>
  public partial class TemplateSetup : DataComponent, ITemplateSetup
  {
    public TemplateSetup() : base("TemplateSetup", "TemplateSetupKey")
    {
    }

    public CDRProductFamily CDRProductFamily
    {
      get
      {
        CDRProductFamily family;
        return Enum.TryParse(Get<string>("CDRProductFamily"), true, out family) ? family : CDRProductFamily.All;
      }
      set { SetValue("CDRProductFamily", value.ToString()); }
    }

    public bool ShowAsset { get { return Get<bool>("ShowAsset"); } set { SetValue("ShowAsset", value); } }

    /// <summary>Loads the template of the family held; NoDataFound when the family has none.</summary>
    public override Result LoadByKey()
    {
      string family = CDRProductFamily.ToString();
      StoreRow row = DataStore.HasTable(TableName)
        ? DataStore.Table(TableName).FirstOrDefault(r => string.Equals(Converter.CastToString(DataStore.Get(r, "CDRProductFamily")), family, StringComparison.OrdinalIgnoreCase))
        : null;
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }
}
