/*
 * Loads and shapes the line assets of a network, such as water, sewer and storm mains, storm
 * channels and agency-defined links. A collection picks its assets by asset type: it finds the
 * AssetType rows whose ComponentMoniker equals the full name of its item class and keeps the
 * assets of those types. Each line class is an Asset with its own diameter and material columns.
 * Its flow directions come from NetworkLine.Direction as codes that read and write the asset's
 * columns live.
 */
using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// The line assets of one kind (water, sewer and storm mains, storm channels, agency-defined
  /// network links): the assets whose type's component is the collection's item class.
  /// </summary>
  public abstract class NetworkLineCollection<T> : DataComponentCollection<T> where T : Asset, new()
  {
    public override Result Load()
    {
      // For WaterMain the name matched is Welririx.AssetManagement.Water.WaterMain. If AssetType
      // rows 7 and 9 carry it, assets of type 7 or 9 load; if no row carries it, nothing loads.
      string moniker = typeof(T).FullName;
      var types = DataStore.Table("AssetType")
        .Where(r => Converter.CastToString(DataStore.Get(r, "ComponentMoniker")) == moniker)
        .Select(r => Converter.CastToInt(DataStore.Get(r, "AssetType"))).ToList();
      // The types list is built once before filtering, so each row costs only a list lookup.
      return LoadWhere(row => types.Contains(Converter.CastToInt(DataStore.Get(row, "AssetType"))));
    }

    /// <summary>Adds the lines of the other collection that this one does not hold yet.</summary>
    public override Result CopyFrom(object source)
    {
      // A null source, or one of another collection type, fails the as-cast and returns an error
      // result with code 1, leaving this collection unchanged.
      var other = source as NetworkLineCollection<T>;
      if (other == null)
        return new Result(this, 1, ResultSeverity.Error, "Not a " + GetType().Name);
      // The source is copied to a list first, so passing this collection as its own source adds
      // nothing and never changes the list being walked. Lines whose AssetKey is already held are
      // skipped, including a repeat within the source itself. The same line objects end up in both
      // collections.
      foreach (T line in other.ToList())
        if (!Items.Any(i => i.AssetKey == line.AssetKey))
          Items.Add(line);
      return Result.Success;
    }
  }

  /// <summary>A line asset's direction of flow, a code.</summary>
  public abstract class NetworkLine : Asset
  {
    protected IComponentCode Direction(string column)
    {
      // Each call builds a new ComponentCode over the "FlowDirection" codes, with a getter and
      // setter that go through the column. So it always shows the asset's current value and writes
      // straight back to it.
      return new ComponentCode("FlowDirection", () => GetValue(column), v => SetValue(column, v));
    }
  }
}

namespace Welririx.AssetManagement.Water
{
  public interface IWaterMain : IAsset
  {
    double Diameter { get; set; }
    IComponentCode DirectionFromFromNode { get; }
    IComponentCode DirectionFromToNode { get; }
  }

  public interface IWaterMainCollection : IComponentCollection
  {
  }

  /// <summary>
  /// A water main names its flow directions from its from and to nodes, while sewer and storm lines
  /// name theirs from upstream and downstream.
  /// </summary>
  public class WaterMain : NetworkLine, IWaterMain
  {
    public double Diameter { get { return Get<double>("Diameter"); } set { SetValue("Diameter", value); } }
    public IComponentCode DirectionFromFromNode { get { return Direction("DirectionFromFromNode"); } }
    public IComponentCode DirectionFromToNode { get { return Direction("DirectionFromToNode"); } }
  }

  public class WaterMainCollection : NetworkLineCollection<WaterMain>, IWaterMainCollection
  {
  }
}

namespace Welririx.AssetManagement.AgencyDefined
{
  public interface INetworkAgencyAsset : IAsset
  {
    double Diameter { get; set; }
    string Material { get; set; }
    IComponentCode DirectionFromFromNode { get; }
    IComponentCode DirectionFromToNode { get; }
  }

  public interface INetworkAgencyAssetCollection : IComponentCollection
  {
  }

  /// <summary>Its picker names it "Welririx.AssetManagement.NetworkAgencyAsset".</summary>
  [Welririx.Core.MonikerResolution.ComponentMoniker("Welririx.AssetManagement.NetworkAgencyAsset")]
  public class NetworkAgencyAsset : NetworkLine, INetworkAgencyAsset
  {
    /// <summary>
    /// Agency-defined links carry Diameter and Material, where sewer and storm lines use
    /// PipeDiameter and PipeMaterial.
    /// </summary>
    public double Diameter { get { return Get<double>("Diameter"); } set { SetValue("Diameter", value); } }
    public string Material { get { return Get<string>("Material"); } set { SetValue("Material", value); } }
    public IComponentCode DirectionFromFromNode { get { return Direction("DirectionFromFromNode"); } }
    public IComponentCode DirectionFromToNode { get { return Direction("DirectionFromToNode"); } }
  }

  public class NetworkAgencyAssetCollection : NetworkLineCollection<NetworkAgencyAsset>, INetworkAgencyAssetCollection
  {
  }
}

namespace Welririx.AssetManagement.Sewer
{
  public interface ISewerMain : IAsset
  {
    double PipeDiameter { get; set; }
    string PipeMaterial { get; set; }
    IComponentCode DirectionFromUpstream { get; }
    IComponentCode DirectionFromDownstream { get; }
  }

  public interface ISewerMainCollection : IComponentCollection
  {
  }

  public class SewerMain : NetworkLine, ISewerMain
  {
    public double PipeDiameter { get { return Get<double>("PipeDiameter"); } set { SetValue("PipeDiameter", value); } }
    public string PipeMaterial { get { return Get<string>("PipeMaterial"); } set { SetValue("PipeMaterial", value); } }
    public IComponentCode DirectionFromUpstream { get { return Direction("DirectionFromUpstream"); } }
    public IComponentCode DirectionFromDownstream { get { return Direction("DirectionFromDownstream"); } }
  }

  /// <summary>
  /// Like every line collection here, it adds nothing and relies on NetworkLineCollection.Load to
  /// pick assets by its item class name.
  /// </summary>
  public class SewerMainCollection : NetworkLineCollection<SewerMain>, ISewerMainCollection
  {
  }
}

namespace Welririx.AssetManagement.Storm
{
  public interface IStormMain : IAsset
  {
    double PipeDiameter { get; set; }
    string PipeMaterial { get; set; }
    IComponentCode DirectionFromUpstream { get; }
    IComponentCode DirectionFromDownstream { get; }
  }

  public interface IStormMainCollection : IComponentCollection
  {
  }

  public class StormMain : NetworkLine, IStormMain
  {
    public double PipeDiameter { get { return Get<double>("PipeDiameter"); } set { SetValue("PipeDiameter", value); } }
    public string PipeMaterial { get { return Get<string>("PipeMaterial"); } set { SetValue("PipeMaterial", value); } }
    public IComponentCode DirectionFromUpstream { get { return Direction("DirectionFromUpstream"); } }
    public IComponentCode DirectionFromDownstream { get { return Direction("DirectionFromDownstream"); } }
  }

  public class StormMainCollection : NetworkLineCollection<StormMain>, IStormMainCollection
  {
  }

  public interface IStormChannel : IAsset
  {
    double PipeDiameter { get; set; }
    string PipeMaterial { get; set; }
    IComponentCode DirectionFromUpstream { get; }
    IComponentCode DirectionFromDownstream { get; }
  }

  public interface IStormChannelCollection : IComponentCollection
  {
  }

  public class StormChannel : NetworkLine, IStormChannel
  {
    public double PipeDiameter { get { return Get<double>("PipeDiameter"); } set { SetValue("PipeDiameter", value); } }
    public string PipeMaterial { get { return Get<string>("PipeMaterial"); } set { SetValue("PipeMaterial", value); } }
    public IComponentCode DirectionFromUpstream { get { return Direction("DirectionFromUpstream"); } }
    public IComponentCode DirectionFromDownstream { get { return Direction("DirectionFromDownstream"); } }
  }

  /// <summary>
  /// Storm channels share the storm main's columns, but their collection matches the StormChannel
  /// class name, so storm mains never load here.
  /// </summary>
  public class StormChannelCollection : NetworkLineCollection<StormChannel>, IStormChannelCollection
  {
  }
}
