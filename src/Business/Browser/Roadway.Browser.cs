using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Roadway
{
  /// <summary>A roadway asset's versioned record: a row of Roadway keyed by the asset key.</summary>
  public partial interface IRoadway : IComponent
  {
    int AssetKey { get; set; }
    bool IsCurrent { get; }
    int Version { get; }
    double RoadwayLengthInFeet { get; }
  }

  public partial class Roadway : DataComponent, IRoadway
  {
    public Roadway() : base("Roadway", "AssetKey") { }

    public int AssetKey { get { return KeyValue; } set { KeyValue = value; } }
    public bool IsCurrent { get { return Get<bool>("IsCurrent"); } }
    public int Version { get { return Get<int>("Version"); } }
    public double RoadwayLengthInFeet { get { return Get<double>("RoadwayLengthInFeet"); } }
    public DateTime InstalledDate { get { return Get<DateTime>("InstalledDate"); } }
  }

  /// <summary>An asset that lies along a roadway, between two distances in feet.</summary>
  public partial class RoadwayAsset : DataComponent
  {
    public RoadwayAsset() : base("RoadwayAsset", "RoadwayAssetKey") { }

    public double FeetFromEntity { get { return Get<double>("FeetFromEntity"); } }
    public double FeetToEntity { get { return Get<double>("FeetToEntity"); } }
    public Asset AssociatedAsset { get { return Ref<Asset>("AssociatedAsset"); } }
  }

  /// <summary>The assets along roadways, loaded by operatives.</summary>
  public partial interface IRoadwayAssetCollection : IComponentCollection
  {
  }

  public partial class RoadwayAssetCollection : DataComponentCollection<RoadwayAsset>, IRoadwayAssetCollection
  {
    public override Result Load()
    {
      return LoadWhere(row => true);
    }
  }
}

namespace Welririx.AssetManagement.Roadway
{
  /// <summary>A roadway type as a roadway pane lists them: its code and description.</summary>
  public partial class RoadwayType
  {
    public string Code { get { return Get<string>("Code"); } }
    public string Description { get { return Get<string>("Description"); } }
  }

  public partial interface IRoadwayTypeCollection : IComponentCollection
  {
  }

  /// <summary>All roadway types.</summary>
  public partial class RoadwayTypeCollection : DataComponentCollection<RoadwayType>, IRoadwayTypeCollection
  {
    public override Result Load()
    {
      return LoadWhere(row => true);
    }
  }

  /// <summary>A travel direction of the code table Direction.</summary>
  public partial class DirectionCode : DataComponent
  {
    public DirectionCode() : base("Direction", "Code") { }

    public string Code { get { return Get<string>("Code"); } }
    public string Description { get { return Get<string>("Description"); } }
  }

  public partial interface IDirectionCollection : IComponentCollection
  {
  }

  /// <summary>All travel directions.</summary>
  public partial class DirectionCollection : DataComponentCollection<DirectionCode>, IDirectionCollection
  {
    public override Result Load()
    {
      return LoadWhere(row => true);
    }
  }
}
