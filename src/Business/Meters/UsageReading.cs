/*
 * Stores and lists an asset's usage readings. Each reading sits in the UsageReading table, keyed
 * by ReadingKey, with its date, value and inspection held as columns. The work order, service
 * request and group project links are wrapper objects that read and write the reading's own
 * columns through delegates. The collection filters rows by its Asset property, so Asset must be
 * set before Load.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.AssetManagement.Water;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// One usage reading of an asset (hours, miles, ...): its date and value, and the work order,
  /// inspection, group project or service request it was taken for.
  /// </summary>
  public interface IUsageReading : IComponent
  {
    int ReadingKey { get; set; }
    IAsset Asset { get; }
    DateTime ReadingDateTime { get; set; }
    double Reading { get; set; }
    int Inspection { get; set; }
    ReadingWorkOrder WorkOrder { get; }
    ReadingServiceRequest ServiceRequest { get; }
    ReadingGroupProject GroupProject { get; }
  }

  /// <summary>An asset's usage readings.</summary>
  public interface IUsageReadingCollection : IComponentCollection
  {
    /// <summary>The asset whose readings Load reads.</summary>
    int Asset { get; set; }
  }

  public class UsageReading : AssetDetail, IUsageReading
  {
    public UsageReading() : base("UsageReading", "ReadingKey")
    {
    }

    public int ReadingKey { get { return KeyValue; } set { KeyValue = value; } }

    public DateTime ReadingDateTime
    {
      get { return Get<DateTime>("ReadingDateTime"); }
      set { SetValue("ReadingDateTime", value); }
    }

    public double Reading { get { return Get<double>("Reading"); } set { SetValue("Reading", value); } }
    public int Inspection { get { return Get<int>("Inspection"); } set { SetValue("Inspection", value); } }

    public ReadingWorkOrder WorkOrder
    {
      // A new wrapper is built on each get and holds no value of its own, so setting
      // WorkOrderNumber on it writes straight into this reading's WorkOrder column.
      get { return new ReadingWorkOrder(() => GetValue("WorkOrder"), v => SetValue("WorkOrder", v)); }
    }

    public ReadingServiceRequest ServiceRequest
    {
      get { return new ReadingServiceRequest(() => GetValue("ServiceRequest"), v => SetValue("ServiceRequest", v)); }
    }

    public ReadingGroupProject GroupProject
    {
      get { return new ReadingGroupProject(() => GetValue("GroupProject"), v => SetValue("GroupProject", v)); }
    }
  }

  public class UsageReadingCollection : DataComponentCollection<UsageReading>, IUsageReadingCollection, IReadOnlyComponent
  {
    public int Asset { get; set; }

    /// <summary>Loads the asset's readings, the latest first.</summary>
    public override Result Load()
    {
      int asset = Asset;
      // Only rows whose Asset column converts to the same integer as Asset are loaded.
      Result result = LoadWhere(r => Converter.CastToInt(DataStore.Get(r, "Asset")) == asset);
      // Comparing b to a sorts descending: readings dated 5 May and 1 May come out 5 May first.
      Items.Sort((a, b) => b.ReadingDateTime.CompareTo(a.ReadingDateTime));
      return result;
    }
  }
}
