// Stand-in for the risk management add-on (Welririx.AssetManagement.Risk.Mgmt), a separately
// sold module that is not here: an asset's risk record, its risk events (the failures that may
// happen to the asset or a stretch of it, with their probability and consequence) and each
// event's last calculated result, kept in the store's AssetRisk, RiskEvent and RiskEventResult
// tables; the code tables RiskEventType, PoFType, PoFDescription, Criticality and RiskRating.
using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement.Risk.Mgmt
{
  /// <summary>The risk record of an asset: the asset and the error of its last risk calculation.</summary>
  public interface IAssetRisk : IComponent
  {
    int AssetRiskKey { get; set; }
    /// <summary>The asset (Welririx.AssetManagement.Asset) the record belongs to.</summary>
    IComponent Asset { get; }
    string ErrorMessage { get; set; }
    /// <summary>Loads the record of the asset; NoDataFound (with the asset set) when it has none.</summary>
    Result Load(int assetKey);
  }

  public class AssetRisk : DataComponent, IAssetRisk
  {
    IComponent m_Asset;

    public AssetRisk() : base("AssetRisk", "AssetRiskKey")
    {
    }

    public int AssetRiskKey { get { return KeyValue; } set { KeyValue = value; } }

    public IComponent Asset
    {
      get
      {
        int key = Get<int>("Asset");
        if (m_Asset == null || m_Asset.PrimaryKey != key)
        {
          m_Asset = ServerApplication.NewComponent("Welririx.AssetManagement.Asset", CurrentUser);
          m_Asset.PrimaryKey = key;
          if (key > 0)
            m_Asset.LoadByKey();
        }
        return m_Asset;
      }
    }

    public string ErrorMessage { get { return Get<string>("ErrorMessage") ?? ""; } set { SetValue("ErrorMessage", value); } }

    public Result Load(int assetKey)
    {
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r => Converter.CastToInt(DataStore.Get(r, "Asset")) == assetKey);
      if (row == null)
      {
        Clear();
        SetValue("Asset", assetKey);
        return Result.NoDataFound;
      }
      LoadFrom(row);
      return Result.Success;
    }
  }

  /// <summary>A value of one of the risk code tables (its key and name).</summary>
  public interface IRiskCode
  {
    int Key { get; }
    string Name { get; }
  }

  public class RiskCode : IRiskCode
  {
    readonly string m_Table;

    public RiskCode(string table, int key)
    {
      m_Table = table;
      Key = key;
    }

    public int Key { get; private set; }

    /// <summary>The name in the code table; "" for no value.</summary>
    public string Name
    {
      get
      {
        StoreRow row = Key > 0 && DataStore.HasTable(m_Table) ? DataStore.Find(m_Table, DataStore.KeyOf(m_Table), Key) : null;
        return Converter.CastToString(DataStore.Get(row, "Name")) ?? "";
      }
    }
  }

  /// <summary>A kind of risk event: the failure it stands for.</summary>
  public interface IRiskEventType
  {
    int RiskEventTypeKey { get; }
    string FailureDefinition { get; }
  }

  public class RiskEventType : DataComponent, IRiskEventType
  {
    public RiskEventType() : base("RiskEventType", "RiskEventTypeKey")
    {
    }

    public int RiskEventTypeKey { get { return KeyValue; } set { KeyValue = value; } }
    public string FailureDefinition { get { return Get<string>("FailureDefinition") ?? ""; } }
  }

  /// <summary>The stretch of a line asset an event applies to, in feet and in meters from its start.</summary>
  public interface IRiskAssetSegment
  {
    int DistFromFt { get; }
    int DistToFt { get; }
    int DistFromM { get; }
    int DistToM { get; }
  }

  public interface IRiskEvent : IComponent
  {
    int RiskEventKey { get; set; }
    IRiskEventType RiskEventType { get; }
    string FailureDefinition { get; set; }
    IRiskAssetSegment AssetSegment { get; }
    IRiskCode PoFType { get; }
    decimal PoFMultiplierValue { get; set; }
    decimal CoFMultiplierValue { get; set; }
    /// <summary>The event's calculated result; loading the event does not create it.</summary>
    IRiskEventResult RiskEventResult { get; set; }
  }

  /// <summary>
  /// A risk event of an asset (column CompKey holds the asset key); the stretch it applies to is
  /// kept in feet (DistFromFt, DistToFt) and given in meters too.
  /// </summary>
  public class RiskEvent : DataComponent, IRiskEvent, IRiskAssetSegment
  {
    const double MetersPerFoot = 0.3048;

    public RiskEvent() : base("RiskEvent", "RiskEventKey")
    {
    }

    public int RiskEventKey { get { return KeyValue; } set { KeyValue = value; } }
    public IRiskEventType RiskEventType { get { return Ref<RiskEventType>("RiskEventType"); } }
    public string FailureDefinition { get { return Get<string>("FailureDefinition") ?? ""; } set { SetValue("FailureDefinition", value); } }
    public IRiskAssetSegment AssetSegment { get { return this; } }
    public IRiskCode PoFType { get { return new RiskCode("PoFType", Get<int>("PoFType")); } }
    public decimal PoFMultiplierValue { get { return Get<decimal>("PoFMultiplierValue"); } set { SetValue("PoFMultiplierValue", value); } }
    public decimal CoFMultiplierValue { get { return Get<decimal>("CoFMultiplierValue"); } set { SetValue("CoFMultiplierValue", value); } }
    public IRiskEventResult RiskEventResult { get; set; }

    public int DistFromFt { get { return Get<int>("DistFromFt"); } }
    public int DistToFt { get { return Get<int>("DistToFt"); } }
    public int DistFromM { get { return (int) Math.Round(DistFromFt * MetersPerFoot); } }
    public int DistToM { get { return (int) Math.Round(DistToFt * MetersPerFoot); } }
  }

  public interface IRiskEventCollection : IComponentCollection
  {
  }

  public class RiskEventCollection : DataComponentCollection<RiskEvent>, IRiskEventCollection
  {
    public override Result Load()
    {
      return LoadWhere(row => true);
    }
  }

  /// <summary>The result of the last risk calculation of an event.</summary>
  public interface IRiskEventResult : IComponent
  {
    int RiskEventResultKey { get; set; }
    decimal TotalPoF { get; }
    IRiskCode PoFDescription { get; }
    decimal TotalCoF { get; }
    IRiskCode Criticality { get; }
    decimal MaximumRiskScore { get; }
    decimal MitigationScore { get; }
    decimal RiskScore { get; }
    decimal RiskCost { get; }
    IRiskCode RiskRating { get; }
    DateTime RecalculateDate { get; }
    bool UseResult { get; }
    string ErrorMessage { get; }
    /// <summary>Loads the result of the event; NoDataFound when it was never calculated.</summary>
    Result Load(int riskEventKey);
  }

  public class RiskEventResult : DataComponent, IRiskEventResult
  {
    public RiskEventResult() : base("RiskEventResult", "RiskEventResultKey")
    {
    }

    public int RiskEventResultKey { get { return KeyValue; } set { KeyValue = value; } }
    public decimal TotalPoF { get { return Get<decimal>("TotalPoF"); } }
    public IRiskCode PoFDescription { get { return new RiskCode("PoFDescription", Get<int>("PoFDescription")); } }
    public decimal TotalCoF { get { return Get<decimal>("TotalCoF"); } }
    public IRiskCode Criticality { get { return new RiskCode("Criticality", Get<int>("Criticality")); } }
    public decimal MaximumRiskScore { get { return Get<decimal>("MaximumRiskScore"); } }
    public decimal MitigationScore { get { return Get<decimal>("MitigationScore"); } }
    public decimal RiskScore { get { return Get<decimal>("RiskScore"); } }
    public decimal RiskCost { get { return Get<decimal>("RiskCost"); } }
    public IRiskCode RiskRating { get { return new RiskCode("RiskRating", Get<int>("RiskRating")); } }
    public DateTime RecalculateDate { get { return Get<DateTime>("RecalculateDate"); } }
    public bool UseResult { get { return Get<bool>("UseResult"); } }
    public string ErrorMessage { get { return Get<string>("ErrorMessage") ?? ""; } }

    public Result Load(int riskEventKey)
    {
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r => Converter.CastToInt(DataStore.Get(r, "RiskEvent")) == riskEventKey);
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }
}
