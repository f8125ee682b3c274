using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement.Roadway
{
  /// <summary>
  /// What the asset controls read of a roadway: its id, its asset and where it starts and how
  /// long it is, in feet.
  /// </summary>
  public partial interface IRoadway
  {
    string ID { get; set; }
    IAsset Asset { get; }
    double StartDistanceFeet { get; }
    /// <summary>Loads the current record of the roadway of the id held; NoDataFound when there is none.</summary>
    new Result LoadByID();
  }

  public partial class Roadway
  {
    public string ID
    {
      get { return Get<string>("ID"); }
      set { SetValue("ID", value); }
    }

    public IAsset Asset { get { return Ref<Welririx.AssetManagement.Asset>("AssetKey"); } }
    public double StartDistanceFeet { get { return Get<double>("StartDistanceFeet"); } }

    public new Result LoadByID()
    {
      string id = ID;
      List<StoreRow> rows = DataStore.Table(TableName).Where(r =>
        string.Equals(Converter.CastToString(DataStore.Get(r, "ID")), id, StringComparison.OrdinalIgnoreCase)).ToList();
      StoreRow row = rows.FirstOrDefault(r => DataStore.Get(r, "IsCurrent") is bool && (bool) DataStore.Get(r, "IsCurrent")) ?? rows.FirstOrDefault();
      if (row == null)
      {
        KeyValue = 1;
        return Result.NoDataFound;
      }
      LoadFrom(row);
      return Result.Success;
    }
  }

  /// <summary>A feature of a roadway described by an element definition.</summary>
  public partial interface IElement : IComponent
  {
    int ElementKey { get; set; }
    IComponentCode ElementDefinition { get; }
    string CharacterFieldValue { get; }
  }

  public partial class Element : DataComponent, IElement
  {
    public Element() : base("Element", "ElementKey") { }
    public int ElementKey { get { return KeyValue; } set { KeyValue = value; } }
    public IComponentCode ElementDefinition { get { return new ComponentCode("ElementDefinition", () => GetValue("ElementDefinition"), v => SetValue("ElementDefinition", v)); } }
    public string CharacterFieldValue { get { return Get<string>("CharacterFieldValue"); } }
  }

  /// <summary>A lane of a roadway described by a lane definition.</summary>
  public partial interface ILane : IComponent
  {
    int RoadwayLaneKey { get; set; }
    IComponentCode LaneDefinition { get; }
    string CharacterFieldValue { get; }
  }

  public partial class Lane : DataComponent, ILane
  {
    public Lane() : base("Lane", "RoadwayLaneKey") { }
    public int RoadwayLaneKey { get { return KeyValue; } set { KeyValue = value; } }
    public IComponentCode LaneDefinition { get { return new ComponentCode("LaneDefinition", () => GetValue("LaneDefinition"), v => SetValue("LaneDefinition", v)); } }
    public string CharacterFieldValue { get { return Get<string>("CharacterFieldValue"); } }
  }

  /// <summary>A marking of a roadway described by a marking definition.</summary>
  public partial interface IMarking : IComponent
  {
    int RoadwayMarkingKey { get; set; }
    IComponentCode MarkingDefinition { get; }
    string CharacterFieldValue { get; }
  }

  public partial class Marking : DataComponent, IMarking
  {
    public Marking() : base("Marking", "RoadwayMarkingKey") { }
    public int RoadwayMarkingKey { get { return KeyValue; } set { KeyValue = value; } }
    public IComponentCode MarkingDefinition { get { return new ComponentCode("MarkingDefinition", () => GetValue("MarkingDefinition"), v => SetValue("MarkingDefinition", v)); } }
    public string CharacterFieldValue { get { return Get<string>("CharacterFieldValue"); } }
  }

  /// <summary>The kinds of distance markers (mile posts, stations, ...) along roadways.</summary>
  public partial class DistanceMarkerType
  {
    /// <summary>Marks a unit-of-measure value that is a distance marker's key rather than a foot multiplier.</summary>
    public const string PREFIX = "DM:";
  }

}

namespace Welririx.AssetManagement
{
  /// <summary>
  /// Distances along a roadway given from its distance markers: the store's DistanceMarker table
  /// (DistanceMarkerKey, Roadway (asset key), DistanceMarkerType, Name, Feet from the roadway's
  /// start). A distance "from a marker" is the offset in feet past the last marker of the same
  /// type at or before it.
  /// </summary>
  public static class LinearAssetUtils
  {
    const string Table = "DistanceMarker";

    /// <summary>
    /// The marker of the kind of markerKey on the roadway that lies last at or before the distance,
    /// and the distance past it; an Information result with no marker when there is none.
    /// </summary>
    public static Result GetDistanceMarkerPointFromFeet(int roadwayAssetKey, int markerKey, double feet, IAccessUser user, out int locationCode, out double offset)
    {
      locationCode = 1;
      offset = feet;
      StoreRow marker = Marker(markerKey);
      if (marker == null)
        return new Result(1, ResultSeverity.Information, "No distance marker " + markerKey);
      int type = Converter.CastToInt(DataStore.Get(marker, "DistanceMarkerType"));
      StoreRow best = DataStore.Table(Table)
        .Where(r => Converter.CastToInt(DataStore.Get(r, "Roadway")) == roadwayAssetKey
          && Converter.CastToInt(DataStore.Get(r, "DistanceMarkerType")) == type
          && Converter.CastToDouble(DataStore.Get(r, "Feet")) <= feet)
        .OrderByDescending(r => Converter.CastToDouble(DataStore.Get(r, "Feet")))
        .FirstOrDefault();
      if (best == null)
        return new Result(1, ResultSeverity.Information, "No distance marker before " + feet + " ft");
      locationCode = Converter.CastToInt(DataStore.Get(best, "DistanceMarkerKey"));
      offset = feet - Converter.CastToDouble(DataStore.Get(best, "Feet"));
      return Result.Success;
    }

    /// <summary>The distance in feet from the roadway's start of a point the value past the marker.</summary>
    public static Result GetFeetFromDistanceMarker(int roadwayAssetKey, int markerKey, double value, IAccessUser user, out double feet)
    {
      feet = 0;
      StoreRow marker = Marker(markerKey);
      if (marker == null || Converter.CastToInt(DataStore.Get(marker, "Roadway")) != roadwayAssetKey)
        return new Result(1, ResultSeverity.Information, "No distance marker " + markerKey + " on the roadway");
      feet = Converter.CastToDouble(DataStore.Get(marker, "Feet")) + value;
      return Result.Success;
    }

    /// <summary>Lists the distance markers in the drop-down: "TypeCode(Name)", by key.</summary>
    public static Result LoadDistanceMarkIntoDropBox(DropDownBox ddb)
    {
      foreach (StoreRow r in DataStore.Table(Table))
      {
        StoreRow type = DataStore.Find("DistanceMarkerType", "DistanceMarkerType", DataStore.Get(r, "DistanceMarkerType"));
        string text = Converter.CastToString(DataStore.Get(type, "Code")) + "(" + Converter.CastToString(DataStore.Get(r, "Name")) + ")";
        ddb.Items.Add(new DropDownItem(text, Converter.CastToString(DataStore.Get(r, "DistanceMarkerKey"))));
      }
      return Result.Success;
    }

    static StoreRow Marker(int key)
    {
      return DataStore.Find(Table, "DistanceMarkerKey", key);
    }
  }
}
