using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.AgencyDefined
{
  /// <summary>A unit type of an agency-defined asset type, with the unit its usage (work) is counted in.</summary>
  public partial interface IAssetTypeUnitType : IComponent
  {
    IComponentCode UnitType { get; }
    IAssetType AssetType { get; set; }
    IComponentCode UnitOfWork { get; }
  }

  public partial class AssetTypeUnitType : DataComponent, IAssetTypeUnitType
  {
    public AssetTypeUnitType() : base("AssetTypeUnitType", "AssetTypeUnitTypeKey")
    {
    }

    public IComponentCode UnitType
    {
      get { return new ComponentCode("AssetTypeUnitType", () => GetValue("UnitType"), v => SetValue("UnitType", v)); }
    }

    public IAssetType AssetType
    {
      get { return Ref<Welririx.AssetManagement.AssetType>("AssetType"); }
      set { SetValue("AssetType", value == null ? null : (object) value.AssetType); }
    }

    public IComponentCode UnitOfWork
    {
      get { return new ComponentCode("UnitOfMeasure", () => GetValue("UnitOfWork"), v => SetValue("UnitOfWork", v)); }
    }

    /// <summary>Loads the unit type of the code for the asset type; NoDataFound when the type has none.</summary>
    public override Result Load()
    {
      string code = UnitType.Code;
      int type = AssetType.AssetType;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r => Converter.CastToString(DataStore.Get(r, "UnitType")) == code
        && Converter.CastToInt(DataStore.Get(r, "AssetType")) == type);
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }
}
