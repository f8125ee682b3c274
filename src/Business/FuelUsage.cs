/*
 * Records fuel fill-ups as rows of the FuelUsage table keyed by FuelKey, reached from an asset
 * through its FuelUsages list. Each property reads or writes the column of its name, the location
 * and fuel type through component codes. The add, update and delete calls hand straight to the
 * base record operations and return their results.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// A fill-up of a vehicle or equipment asset: when, where and by whom, the fuel and units filled,
  /// and the asset's total usage (odometer) at the time.
  /// </summary>
  public interface IFuelUsage : IComponent
  {
    int FuelKey { get; set; }
    IAsset Asset { get; }
    DateTime FilledDateTime { get; set; }
    string FilledBy { get; set; }
    IComponentCode FilledLocation { get; }
    IComponentCode FuelType { get; }
    double Units { get; set; }
    double UnitPrice { get; set; }
    string UnitOfMeasure { get; set; }
    double TotalUsage { get; set; }
    string BudgetNumber { get; set; }
    string Comments { get; set; }
    Result AddFuelUsage();
    Result UpdateFuelUsage();
    Result DeleteFuelUsage();
  }

  public interface IFuelUsageCollection : IAssetDetails
  {
  }

  public partial interface IAsset
  {
    IFuelUsageCollection FuelUsages { get; }
  }

  public partial class Asset
  {
    public IFuelUsageCollection FuelUsages
    {
      // Obtained through Details on each read; the type argument chooses the list type.
      get { return Details<FuelUsageCollection>(); }
    }
  }

  public class FuelUsage : AssetDetail, IFuelUsage
  {
    public FuelUsage() : base("FuelUsage", "FuelKey")
    {
    }

    public int FuelKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    /// <summary>
    /// Both are codes over their columns, built by Code on each read.
    /// </summary>
    public IComponentCode FilledLocation { get { return Code("FilledLocation"); } }
    public IComponentCode FuelType { get { return Code("FuelType"); } }

    public DateTime FilledDateTime
    {
      get { return Get<DateTime>("FilledDateTime"); }
      set { SetValue("FilledDateTime", value); }
    }

    public string FilledBy
    {
      get { return Get<string>("FilledBy"); }
      set { SetValue("FilledBy", value); }
    }

    public double Units
    {
      get { return Get<double>("Units"); }
      set { SetValue("Units", value); }
    }

    /// <summary>
    /// Stored apart from Units; no total price is worked out here.
    /// </summary>
    public double UnitPrice
    {
      get { return Get<double>("UnitPrice"); }
      set { SetValue("UnitPrice", value); }
    }

    public string UnitOfMeasure
    {
      get { return Get<string>("UnitOfMeasure"); }
      set { SetValue("UnitOfMeasure", value); }
    }

    public double TotalUsage
    {
      get { return Get<double>("TotalUsage"); }
      set { SetValue("TotalUsage", value); }
    }

    /// <summary>
    /// Held as plain text, not as a reference to a budget number row.
    /// </summary>
    public string BudgetNumber
    {
      get { return Get<string>("BudgetNumber"); }
      set { SetValue("BudgetNumber", value); }
    }

    public string Comments
    {
      get { return Get<string>("Comments"); }
      set { SetValue("Comments", value); }
    }

    /// <summary>
    /// Each of the three returns the base operation's Result unchanged, so the caller must check it
    /// for failure.
    /// </summary>
    public Result AddFuelUsage()
    {
      return Add();
    }

    public Result UpdateFuelUsage()
    {
      return Update();
    }

    public Result DeleteFuelUsage()
    {
      return Delete();
    }
  }

  public class FuelUsageCollection : AssetDetailCollection<FuelUsage>, IFuelUsageCollection
  {
  }
}
