using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Water
{
  /// <summary>A key that a meter reading keeps of a record of another module (work order, service request, ...).</summary>
  public class ReadingWorkOrder
  {
    readonly Func<object> m_Get;
    readonly Action<object> m_Set;
    public ReadingWorkOrder(Func<object> get, Action<object> set) { m_Get = get; m_Set = set; }
    public int WorkOrderNumber { get { return Converter.CastToInt(m_Get()); } set { m_Set(value); } }
  }

  public class ReadingServiceRequest
  {
    readonly Func<object> m_Get;
    readonly Action<object> m_Set;
    public ReadingServiceRequest(Func<object> get, Action<object> set) { m_Get = get; m_Set = set; }
    public int ServiceRequestNumber { get { return Converter.CastToInt(m_Get()); } set { m_Set(value); } }
  }

  public class ReadingGroupProject
  {
    readonly Func<object> m_Get;
    readonly Action<object> m_Set;
    public ReadingGroupProject(Func<object> get, Action<object> set) { m_Get = get; m_Set = set; }
    public int GroupProjectKey { get { return Converter.CastToInt(m_Get()); } set { m_Set(value); } }
  }

  /// <summary>
  /// One reading of a water meter: the register values (low, and high for a compound meter), the
  /// usage since the meter's previous reading and the part of it billed, and the reading's flags.
  /// </summary>
  public interface IMeterReading : IComponent
  {
    int ReadingKey { get; set; }
    IWaterMeter WaterMeter { get; }
    DateTime ReadingDateTime { get; set; }
    double Reading { get; set; }
    double Usage { get; set; }
    double BillableUsage { get; set; }
    double HighReading { get; set; }
    double HighUsage { get; set; }
    double HighBillableUsage { get; set; }
    /// <summary>Both registers' usage in low-register units.</summary>
    double CompoundUsage { get; }
    double CompoundBillableUsage { get; }
    int DaysBetweenLastReading { get; set; }
    IComponentCode ReaderCode { get; }
    IComponentCode ProblemCode { get; }
    string FieldNotes { get; set; }
    bool IsCycle { get; set; }
    bool IsCorrected { get; set; }
    bool IsEstimate { get; set; }
    bool IsFinal { get; set; }
    bool IsInitial { get; set; }
    bool IsNoRead { get; set; }
    bool IsReadyToBill { get; set; }
    bool IsBilled { get; set; }
    int Inspection { get; set; }
    ReadingWorkOrder WorkOrder { get; }
    ReadingServiceRequest ServiceRequest { get; }
    ReadingGroupProject GroupProject { get; }
    Result GetPreviousReading(bool p_bExcludeCurrent);
    Result GetNextReading(bool p_bExcludeCurrent);
    Result CalculateLowUsage(ref double p_Usage);
    Result CalculateHighUsage(ref double p_HighUsage);
    int DaysBetweenReadings(DateTime p_ReadingDate, DateTime p_PreviousReadingDate);
    Result Add(bool p_bCalculateUsage, bool p_bUpdateNextReading);
    Result Update(bool p_bCalculateUsage, bool p_bUpdateNextReading);
  }

  public interface IMeterReadingCollection : IComponentCollection
  {
    /// <summary>The asset key of the meter whose readings the collection loads.</summary>
    int WaterMeter { get; set; }
    IMeterReading this[int index] { get; }
  }

  public class MeterReading : DataComponent, IMeterReading
  {
    /// <summary>The result code of a reading that another reading of the meter already has at its date and time.</summary>
    public const long DuplicateReadingCode = 6011;

    public MeterReading() : base("WaterMeterReading", "ReadingKey")
    {
    }

    public int ReadingKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public IWaterMeter WaterMeter
    {
      get { return Ref<WaterMeter>("WaterMeter"); }
    }

    int MeterKey
    {
      get { return WaterMeter.AssetKey; }
    }

    public DateTime ReadingDateTime
    {
      get { return Get<DateTime>("ReadingDateTime"); }
      set { SetValue("ReadingDateTime", value); }
    }

    public double Reading { get { return Get<double>("Reading"); } set { SetValue("Reading", value); } }
    public double Usage { get { return Get<double>("Usage"); } set { SetValue("Usage", value); } }
    public double BillableUsage { get { return Get<double>("BillableUsage"); } set { SetValue("BillableUsage", value); } }
    public double HighReading { get { return Get<double>("HighReading"); } set { SetValue("HighReading", value); } }
    public double HighUsage { get { return Get<double>("HighUsage"); } set { SetValue("HighUsage", value); } }
    public double HighBillableUsage { get { return Get<double>("HighBillableUsage"); } set { SetValue("HighBillableUsage", value); } }

    public double CompoundUsage
    {
      get { return Usage + HighUsage * HighToLow(); }
    }

    public double CompoundBillableUsage
    {
      get { return BillableUsage + HighBillableUsage * HighToLow(); }
    }

    /// <summary>How many low-register units one high-register unit is.</summary>
    double HighToLow()
    {
      IWaterMeterUnitType type = WaterMeter.UnitType;
      return type.LowRegisterMultiplier > 0 && type.HighRegisterMultiplier > 0 ? type.HighRegisterMultiplier / type.LowRegisterMultiplier : 1;
    }

    public int DaysBetweenLastReading { get { return Get<int>("DaysBetweenLastReading"); } set { SetValue("DaysBetweenLastReading", value); } }

    public IComponentCode ReaderCode
    {
      get { return new ComponentCode("WaterMeterReaderCode", () => GetValue("ReaderCode"), v => SetValue("ReaderCode", v)); }
    }

    public IComponentCode ProblemCode
    {
      get { return new ComponentCode("WaterMeterProblemCode", () => GetValue("ProblemCode"), v => SetValue("ProblemCode", v)); }
    }

    public string FieldNotes { get { return Get<string>("FieldNotes"); } set { SetValue("FieldNotes", value); } }
    public bool IsCycle { get { return Get<bool>("IsCycle"); } set { SetValue("IsCycle", value); } }
    public bool IsCorrected { get { return Get<bool>("IsCorrected"); } set { SetValue("IsCorrected", value); } }
    public bool IsEstimate { get { return Get<bool>("IsEstimate"); } set { SetValue("IsEstimate", value); } }
    public bool IsFinal { get { return Get<bool>("IsFinal"); } set { SetValue("IsFinal", value); } }
    public bool IsInitial { get { return Get<bool>("IsInitial"); } set { SetValue("IsInitial", value); } }
    public bool IsNoRead { get { return Get<bool>("IsNoRead"); } set { SetValue("IsNoRead", value); } }
    public bool IsReadyToBill { get { return Get<bool>("IsReadyToBill"); } set { SetValue("IsReadyToBill", value); } }
    public bool IsBilled { get { return Get<bool>("IsBilled"); } set { SetValue("IsBilled", value); } }
    public bool IsAudit { get { return Get<bool>("IsAudit"); } set { SetValue("IsAudit", value); } }
    public int Inspection { get { return Get<int>("Inspection"); } set { SetValue("Inspection", value); } }

    public ReadingWorkOrder WorkOrder
    {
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

    /// <summary>The stored readings of this reading's meter, the reading itself left out when asked.</summary>
    System.Collections.Generic.IEnumerable<StoreRow> MeterRows(bool excludeCurrent)
    {
      int meter = MeterKey;
      int self = ReadingKey;
      return DataStore.Table(TableName).Where(r => Converter.CastToInt(DataStore.Get(r, "WaterMeter")) == meter
        && !(excludeCurrent && Converter.CastToInt(DataStore.Get(r, "ReadingKey")) == self));
    }

    static DateTime DateOf(StoreRow row)
    {
      return (DateTime) Converter.ConvertToType(DataStore.Get(row, "ReadingDateTime"), typeof(DateTime));
    }

    /// <summary>
    /// Loads the meter's reading taken last before this one's date and time. When there is none
    /// the component keeps the meter and date only, with no key (ReadingKey 1).
    /// </summary>
    public Result GetPreviousReading(bool p_bExcludeCurrent)
    {
      DateTime at = ReadingDateTime;
      StoreRow row = MeterRows(p_bExcludeCurrent).Where(r => DateOf(r) < at).OrderByDescending(DateOf).FirstOrDefault();
      return LoadNeighbour(row);
    }

    /// <summary>Loads the meter's reading taken first after this one's date and time, as GetPreviousReading does.</summary>
    public Result GetNextReading(bool p_bExcludeCurrent)
    {
      DateTime at = ReadingDateTime;
      StoreRow row = MeterRows(p_bExcludeCurrent).Where(r => DateOf(r) > at).OrderBy(DateOf).FirstOrDefault();
      return LoadNeighbour(row);
    }

    Result LoadNeighbour(StoreRow row)
    {
      if (row != null)
      {
        LoadFrom(row);
        return Result.Success;
      }
      int meter = MeterKey;
      DateTime at = ReadingDateTime;
      Clear();
      ReadingKey = NullDefault.IntDefault;
      WaterMeter.AssetKey = meter;
      ReadingDateTime = at;
      return Result.Success;
    }

    /// <summary>Copies another reading, with the meter it was given.</summary>
    public override Result CopyFrom(object source)
    {
      Result result = base.CopyFrom(source);
      var other = source as MeterReading;
      if (result.IsSuccess && other != null)
        WaterMeter.AssetKey = other.MeterKey;
      return result;
    }

    /// <summary>The reading before this one of the meter, or null when there is none.</summary>
    MeterReading Previous()
    {
      var previous = new MeterReading();
      previous.CurrentUser = CurrentUser;
      previous.CopyFrom(this);
      previous.GetPreviousReading(true);
      return previous.ReadingKey > NullDefault.IntDefault ? previous : null;
    }

    /// <summary>
    /// The low register's usage since the previous reading. A reading lower than the previous
    /// one means the register rolled over past its last dial: the usage runs up to the register's
    /// top (10 to the number of dials) and on from zero. Without a previous reading the usage is 0.
    /// </summary>
    public Result CalculateLowUsage(ref double p_Usage)
    {
      MeterReading previous = Previous();
      p_Usage = previous == null ? 0 : RegisterUsage(previous.Reading, Reading, WaterMeter.UnitType.LowRegisterNumberOfDials);
      return Result.Success;
    }

    /// <summary>The high register's usage since the previous reading, as CalculateLowUsage.</summary>
    public Result CalculateHighUsage(ref double p_HighUsage)
    {
      MeterReading previous = Previous();
      p_HighUsage = previous == null ? 0 : RegisterUsage(previous.HighReading, HighReading, WaterMeter.UnitType.HighRegisterNumberOfDials);
      return Result.Success;
    }

    static double RegisterUsage(double previous, double current, int dials)
    {
      if (current >= previous || dials <= 0)
        return current - previous;
      return Math.Pow(10, dials) - previous + current;
    }

    public int DaysBetweenReadings(DateTime p_ReadingDate, DateTime p_PreviousReadingDate)
    {
      return (p_ReadingDate.Date - p_PreviousReadingDate.Date).Days;
    }

    /// <summary>
    /// Stores the reading as a new one of its meter. A meter has one reading at a date and time.
    /// The days since the previous reading are stored with it; on request the usage is calculated
    /// first and the next reading's usage is calculated again from this one.
    /// </summary>
    public Result Add(bool p_bCalculateUsage, bool p_bUpdateNextReading)
    {
      DateTime at = ReadingDateTime;
      if (MeterRows(false).Any(r => DateOf(r) == at))
        return new Result(this, DuplicateReadingCode, ResultSeverity.Error, "The meter already has a reading at " + at + ".");
      Result result = Prepare(p_bCalculateUsage);
      result += Insert();
      if (result.IsSuccess && p_bUpdateNextReading)
        result += UpdateNext();
      return result;
    }

    public Result Update(bool p_bCalculateUsage, bool p_bUpdateNextReading)
    {
      Result result = Prepare(p_bCalculateUsage);
      result += Update();
      if (result.IsSuccess && p_bUpdateNextReading)
        result += UpdateNext();
      return result;
    }

    Result Prepare(bool calculateUsage)
    {
      MeterReading previous = Previous();
      DaysBetweenLastReading = previous == null ? 0 : DaysBetweenReadings(ReadingDateTime, previous.ReadingDateTime);
      if (!calculateUsage)
        return Result.Success;
      double usage = 0;
      Result result = CalculateLowUsage(ref usage);
      Usage = usage;
      BillableUsage = usage;
      return result;
    }

    Result UpdateNext()
    {
      var next = new MeterReading();
      next.CurrentUser = CurrentUser;
      next.CopyFrom(this);
      next.GetNextReading(true);
      if (next.ReadingKey <= NullDefault.IntDefault)
        return Result.Success;
      return next.Update(true, false);
    }
  }

  public class MeterReadingCollection : DataComponentCollection<MeterReading>, IMeterReadingCollection
  {
    public int WaterMeter { get; set; }

    IMeterReading IMeterReadingCollection.this[int index]
    {
      get { return this[index]; }
    }

    /// <summary>Loads the meter's readings, the latest first.</summary>
    public override Result Load()
    {
      int meter = WaterMeter;
      Result result = LoadWhere(r => Converter.CastToInt(DataStore.Get(r, "WaterMeter")) == meter);
      Items.Sort((a, b) => b.ReadingDateTime.CompareTo(a.ReadingDateTime));
      return result;
    }
  }
}
