/*
 * Gives every inspection cost its row key and the link to its inspection, and ties each cost class
 * to the table named like it. Each class passes its table name to the shared base, which always
 * uses CostKey as the key column. Every list loads through LoadWhere. Source is held as a
 * one-letter column and read back as the enum.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// What the costs of an inspection share: the inspection they belong to (its number in its
  /// asset type's inspection table, the asset type and the source).
  /// </summary>
  public partial interface IAssetInspectionCost : IComponent
  {
    /// <summary>
    /// InspectionKey is stored as a plain number and AssetType as a reference; the cost does not
    /// resolve the inspection itself.
    /// </summary>
    int InspectionKey { get; set; }
    IAssetType AssetType { get; }
    AssetInspectionSource Source { get; set; }
  }

  public partial interface IAssetInspectionLaborCost : IAssetInspectionCost { }
  public partial interface IAssetInspectionContractorCost : IAssetInspectionCost { }
  public partial interface IAssetInspectionExtraItemCost : IAssetInspectionCost { }
  public partial interface IAssetInspectionFleetEquipmentCost : IAssetInspectionCost { }
  public partial interface IAssetInspectionPlantEquipmentCost : IAssetInspectionCost { }
  public partial interface IAssetInspectionVehicleCost : IAssetInspectionCost { }
  public partial interface IAssetInspectionToolCost : IAssetInspectionCost { }

  public partial interface IAssetInspectionLaborCostCollection : IComponentCollection { }
  public partial interface IAssetInspectionContractorCostCollection : IComponentCollection { }
  public partial interface IAssetInspectionExtraItemCostCollection : IComponentCollection { }
  public partial interface IAssetInspectionFleetEquipmentCostCollection : IComponentCollection { }
  public partial interface IAssetInspectionPlantEquipmentCostCollection : IComponentCollection { }
  public partial interface IAssetInspectionVehicleCostCollection : IComponentCollection { }
  public partial interface IAssetInspectionToolCostCollection : IComponentCollection { }

  /// <summary>A cost row of an inspection, in the table of its kind of cost (named like the class).</summary>
  public abstract partial class AssetInspectionCost : DataComponent, IAssetInspectionCost
  {
    /// <summary>
    /// Only subclasses call this, each with its own table name; CostKey is the key column of every
    /// cost table.
    /// </summary>
    protected AssetInspectionCost(string table) : base(table, "CostKey")
    {
    }

    public int CostKey
    {
      // Reads and writes KeyValue, the key the base record tracks, rather than a column read
      // through Get.
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public int InspectionKey
    {
      get { return Get<int>("InspectionKey"); }
      set { SetValue("InspectionKey", value); }
    }

    public IAssetType AssetType { get { return Ref<AssetType>("AssetType"); } }

    public AssetInspectionSource Source
    {
      get
      {
        // A null or empty column reads as Service. Otherwise only the first character counts and
        // case is ignored, so "x", "X" and "Xyz" all read as the same value.
        string s = Get<string>("Source");
        return string.IsNullOrEmpty(s) ? AssetInspectionSource.Service : (AssetInspectionSource) char.ToUpperInvariant(s[0]);
      }
      // Stores the enum's underlying value as one character, so the values must be character codes
      // for a write and a read to agree.
      set { SetValue("Source", ((char) value).ToString()); }
    }
  }

  public partial class AssetInspectionLaborCost : AssetInspectionCost, IAssetInspectionLaborCost
  {
    public AssetInspectionLaborCost() : base("AssetInspectionLaborCost") { }
  }

  public partial class AssetInspectionContractorCost : AssetInspectionCost, IAssetInspectionContractorCost
  {
    public AssetInspectionContractorCost() : base("AssetInspectionContractorCost") { }
  }

  public partial class AssetInspectionExtraItemCost : AssetInspectionCost, IAssetInspectionExtraItemCost
  {
    public AssetInspectionExtraItemCost() : base("AssetInspectionExtraItemCost") { }
  }

  public partial class AssetInspectionFleetEquipmentCost : AssetInspectionCost, IAssetInspectionFleetEquipmentCost
  {
    public AssetInspectionFleetEquipmentCost() : base("AssetInspectionFleetEquipmentCost") { }
  }

  public partial class AssetInspectionPlantEquipmentCost : AssetInspectionCost, IAssetInspectionPlantEquipmentCost
  {
    public AssetInspectionPlantEquipmentCost() : base("AssetInspectionPlantEquipmentCost") { }
  }

  public partial class AssetInspectionVehicleCost : AssetInspectionCost, IAssetInspectionVehicleCost
  {
    public AssetInspectionVehicleCost() : base("AssetInspectionVehicleCost") { }
  }

  public partial class AssetInspectionToolCost : AssetInspectionCost, IAssetInspectionToolCost
  {
    public AssetInspectionToolCost() : base("AssetInspectionToolCost") { }
  }

  public partial class AssetInspectionLaborCostCollection : DataComponentCollection<AssetInspectionLaborCost>, IAssetInspectionLaborCostCollection
  {
    /// <summary>
    /// The predicate accepts every row, so the list holds all rows of this cost table whatever
    /// inspection they belong to; the other lists load the same way.
    /// </summary>
    public override Result Load() { return LoadWhere(r => true); }
  }

  public partial class AssetInspectionContractorCostCollection : DataComponentCollection<AssetInspectionContractorCost>, IAssetInspectionContractorCostCollection
  {
    public override Result Load() { return LoadWhere(r => true); }
  }

  public partial class AssetInspectionExtraItemCostCollection : DataComponentCollection<AssetInspectionExtraItemCost>, IAssetInspectionExtraItemCostCollection
  {
    public override Result Load() { return LoadWhere(r => true); }
  }

  public partial class AssetInspectionFleetEquipmentCostCollection : DataComponentCollection<AssetInspectionFleetEquipmentCost>, IAssetInspectionFleetEquipmentCostCollection
  {
    public override Result Load() { return LoadWhere(r => true); }
  }

  public partial class AssetInspectionPlantEquipmentCostCollection : DataComponentCollection<AssetInspectionPlantEquipmentCost>, IAssetInspectionPlantEquipmentCostCollection
  {
    public override Result Load() { return LoadWhere(r => true); }
  }

  public partial class AssetInspectionVehicleCostCollection : DataComponentCollection<AssetInspectionVehicleCost>, IAssetInspectionVehicleCostCollection
  {
    public override Result Load() { return LoadWhere(r => true); }
  }

  public partial class AssetInspectionToolCostCollection : DataComponentCollection<AssetInspectionToolCost>, IAssetInspectionToolCostCollection
  {
    public override Result Load() { return LoadWhere(r => true); }
  }
}
