using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Roadway
{
  /// <summary>
  /// An operation on a roadway made during an inspection (add, remove, split, merge, reverse):
  /// when, until when it held, which roadway and what part of it (from and to, in feet), the
  /// roadway merged into, and what share of the roadway it covered; a row of RoadwayHistory.
  /// </summary>
  public partial interface IRoadwayHistory : IComponent
  {
    int RoadwayHistoryKey { get; set; }
    string OperationType { get; }
    DateTime OperationDate { get; }
    DateTime ExpireDate { get; }
    IRoadway Roadway { get; }
    string RoadwayID { get; }
    string RoadwayIDMerge { get; }
    double RoadwayFrom { get; }
    double RoadwayTo { get; }
    double Percentage { get; }
  }

  public partial class RoadwayHistory : DataComponent, IRoadwayHistory
  {
    public RoadwayHistory() : base("RoadwayHistory", "RoadwayHistoryKey")
    {
    }

    public int RoadwayHistoryKey { get { return KeyValue; } set { KeyValue = value; } }
    public string OperationType { get { return Converter.CastToString(GetValue("OperationType")); } }
    public DateTime OperationDate { get { return Date("OperationDate"); } }
    public DateTime ExpireDate { get { return Date("ExpireDate"); } }
    public IRoadway Roadway { get { return Ref<Roadway>("Roadway"); } }
    public string RoadwayID { get { return Roadway.ID; } }
    public string RoadwayIDMerge { get { return Converter.CastToString(GetValue("RoadwayIDMerge")); } }
    public double RoadwayFrom { get { return Get<double>("RoadwayFrom"); } }
    public double RoadwayTo { get { return Get<double>("RoadwayTo"); } }
    public double Percentage { get { return Get<double>("Percentage"); } }

    DateTime Date(string column)
    {
      return Converter.CastToString(GetValue(column)).Length == 0 ? NullDefault.DateTimeDefault : Get<DateTime>(column);
    }
  }

  /// <summary>The roadway operations that meet a where list, in the order-by list's order.</summary>
  public partial interface IRoadwayHistoryCollection : IComponentCollection
  {
    /// <summary>Loads the rows that meet the key list (the where list names the table).</summary>
    Result Load(DBOperativeCollection where, DBOperativeCollection key, DBOperativeCollection orderBy);
  }

  public partial class RoadwayHistoryCollection : DataComponentCollection<RoadwayHistory>, IRoadwayHistoryCollection
  {
    public override Result Load()
    {
      return LoadWhere(row => true);
    }

    public Result Load(DBOperativeCollection where, DBOperativeCollection key, DBOperativeCollection orderBy)
    {
      return Load(where, key, orderBy, false, false);
    }
  }
}
