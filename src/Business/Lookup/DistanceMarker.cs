/*
 * Data components for roadway distance markers and their kinds, each mapped onto its own table
 * through DataComponent. The key column is exposed as a typed key property and the other columns
 * are read through Get. The type collection loads every kind. The marker collection loads only the
 * markers whose DistanceMarkerType column matches DistMarkTypeKey, so that key must be set before
 * Load. Both collections expose their Items through the module's interfaces by enumerating and
 * yielding each item.
 */
using System.Collections.Generic;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Roadway
{
  /// <summary>A kind of distance marker along roadways (mile post, station, ...).</summary>
  public partial interface IDistanceMarkerType : IComponent
  {
    int DistMarkTypeKey { get; set; }
    string Code { get; }
  }

  public partial class DistanceMarkerType : DataComponent, IDistanceMarkerType
  {
    public DistanceMarkerType() : base("DistanceMarkerType", "DistanceMarkerType") { }
    public int DistMarkTypeKey { get { return KeyValue; } set { KeyValue = value; } }
    public string Code { get { return Get<string>("Code"); } }
  }

  public partial interface IDistanceMarkerTypeCollection : IComponentCollection, IEnumerable<IDistanceMarkerType> { }

  /// <summary>All kinds of distance markers.</summary>
  public partial class DistanceMarkerTypeCollection : DataComponentCollection<DistanceMarkerType>, IDistanceMarkerTypeCollection
  {
    /// <summary>
    /// The predicate accepts every row, so all kinds are loaded with no filter.
    /// </summary>
    public override Result Load() { return LoadWhere(r => true); }

    IEnumerator<IDistanceMarkerType> IEnumerable<IDistanceMarkerType>.GetEnumerator()
    {
      foreach (DistanceMarkerType t in Items) yield return t;
    }
  }

  /// <summary>A distance marker on a roadway: its name and the feet from the roadway's start.</summary>
  public partial interface IDistanceMarker : IComponent
  {
    int DistanceMarkerKey { get; set; }
    string Name { get; }
  }

  public partial class DistanceMarker : DataComponent, IDistanceMarker
  {
    public DistanceMarker() : base("DistanceMarker", "DistanceMarkerKey") { }
    public int DistanceMarkerKey { get { return KeyValue; } set { KeyValue = value; } }
    public string Name { get { return Get<string>("Name"); } }
  }

  public partial interface IDistanceMarkerCollection : IComponentCollection, IEnumerable<IDistanceMarker>
  {
    /// <summary>The kind of the markers Load reads.</summary>
    int DistMarkTypeKey { get; set; }
  }

  /// <summary>The distance markers of one kind.</summary>
  public partial class DistanceMarkerCollection : DataComponentCollection<DistanceMarker>, IDistanceMarkerCollection
  {
    public int DistMarkTypeKey { get; set; }

    public override Result Load()
    {
      // Copied into a local so the filter uses the key as it was when Load began. For example,
      // with DistMarkTypeKey 3, only rows whose DistanceMarkerType converts to 3 are loaded.
      int type = DistMarkTypeKey;
      return LoadWhere(r => Converter.CastToInt(DataStore.Get(r, "DistanceMarkerType")) == type);
    }

    IEnumerator<IDistanceMarker> IEnumerable<IDistanceMarker>.GetEnumerator()
    {
      foreach (DistanceMarker m in Items) yield return m;
    }
  }
}
