using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.AssetManagement.Water;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// A unit type of a sewer or storm meter: the multiplier that turns register units into its unit
  /// of measure, the register's decimals and dials. Kept by code.
  /// </summary>
  public interface IMeterUnitType : IComponent
  {
    string Code { get; set; }
    string Description { get; }
    double LowRegisterMultiplier { get; }
    int LowRegisterNumberOfDecimals { get; }
    int LowRegisterNumberOfDials { get; }
    string UnitOfMeasure { get; }
  }

  public abstract class MeterUnitType : DataComponent, IMeterUnitType
  {
    protected MeterUnitType(string table) : base(table, "Code")
    {
    }

    public string Code { get { return Get<string>("Code") ?? ""; } set { SetValue("Code", value); } }
    public string Description { get { return Get<string>("Description"); } }
    public double LowRegisterMultiplier { get { return Get<double>("LowRegisterMultiplier"); } }
    public int LowRegisterNumberOfDecimals { get { return Get<int>("LowRegisterNumberOfDecimals"); } }
    public int LowRegisterNumberOfDials { get { return Get<int>("LowRegisterNumberOfDials"); } }
    public string UnitOfMeasure { get { return Get<string>("UnitOfMeasure"); } }

    public override Result LoadByKey()
    {
      string code = Code;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r => Converter.CastToString(DataStore.Get(r, "Code")) == code);
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }

  /// <summary>A sewer or storm meter: an asset with a unit type.</summary>
  public interface INetworkMeter : IComponent
  {
    int AssetKey { get; set; }
    IMeterUnitType UnitType { get; }
  }

  public abstract class NetworkMeter<TUnitType> : DataComponent, INetworkMeter where TUnitType : MeterUnitType, new()
  {
    protected NetworkMeter(string table) : base(table, "AssetKey")
    {
    }

    public int AssetKey { get { return KeyValue; } set { KeyValue = value; } }

    /// <summary>The meter's unit type, from the meter's stored row.</summary>
    public IMeterUnitType UnitType
    {
      get
      {
        StoreRow row = DataStore.Find(TableName, "AssetKey", AssetKey);
        var type = new TUnitType();
        type.CurrentUser = CurrentUser;
        type.Code = row == null ? "" : Converter.CastToString(DataStore.Get(row, "UnitType"));
        if (type.Code.Trim().Length > 0)
          type.LoadByKey();
        return type;
      }
    }
  }

  /// <summary>
  /// One reading of a sewer or storm meter: its register value, the usage since the meter's
  /// previous reading and the part of it billed, and the reading's flags.
  /// </summary>
  public interface INetworkMeterReading : IComponent
  {
    int ReadingKey { get; set; }
    DateTime ReadingDateTime { get; set; }
    double Reading { get; set; }
    double Usage { get; set; }
    double BillableUsage { get; set; }
    IComponentCode ReaderCode { get; }
    bool IsInitial { get; set; }
    bool IsCorrected { get; set; }
    bool IsFinal { get; set; }
    int Inspection { get; set; }
    ReadingWorkOrder WorkOrder { get; }
    ReadingServiceRequest ServiceRequest { get; }
    ReadingGroupProject GroupProject { get; }
    /// <summary>Whether the last GetPreviousReading or GetNextReading found a reading.</summary>
    bool IsLoaded { get; }
    Result GetPreviousReading();
    Result GetNextReading();
    /// <summary>Whether the reading is lower than the previous one, so the register rolled over.</summary>
    Result IsRollover(ref bool p_IsRollover);
    /// <summary>The usage since the previous reading; 0 without one.</summary>
    Result CalculateUsage(bool p_bExcludeCurrent, ref double p_Usage);
    /// <summary>The usage since the previous reading over the register's top (10 to the number of dials).</summary>
    Result CalculateUsageForRollover(ref double p_Usage);
    int DaysBetweenReadings(DateTime p_ReadingDate, DateTime p_PreviousReadingDate);
    Result Add(bool p_bCalculateUsage, bool p_bUpdateNextReading);
    Result Update(bool p_bCalculateUsage, bool p_bUpdateNextReading);
  }

  public abstract class NetworkMeterReading<TMeter> : DataComponent, INetworkMeterReading where TMeter : DataComponent, INetworkMeter, new()
  {
    /// <summary>The result code of a reading that another reading of the meter already has at its date and time.</summary>
    public const long DuplicateReadingCode = 6011;

    readonly string m_MeterColumn;
    readonly string m_CodePrefix;

    protected NetworkMeterReading(string table, string meterColumn, string codePrefix) : base(table, "ReadingKey")
    {
      m_MeterColumn = meterColumn;
      m_CodePrefix = codePrefix;
    }

    public int ReadingKey { get { return KeyValue; } set { KeyValue = value; } }

    protected TMeter Meter { get { return Ref<TMeter>(m_MeterColumn); } }
    int MeterKey { get { return Meter.AssetKey; } }

    public DateTime ReadingDateTime { get { return Get<DateTime>("ReadingDateTime"); } set { SetValue("ReadingDateTime", value); } }
    public double Reading { get { return Get<double>("Reading"); } set { SetValue("Reading", value); } }
    public double Usage { get { return Get<double>("Usage"); } set { SetValue("Usage", value); } }
    public double BillableUsage { get { return Get<double>("BillableUsage"); } set { SetValue("BillableUsage", value); } }

    public IComponentCode ReaderCode
    {
      get { return new ComponentCode(m_CodePrefix + "ReaderCode", () => GetValue("ReaderCode"), v => SetValue("ReaderCode", v)); }
    }

    public bool IsInitial { get { return Get<bool>("IsInitial"); } set { SetValue("IsInitial", value); } }
    public bool IsCorrected { get { return Get<bool>("IsCorrected"); } set { SetValue("IsCorrected", value); } }
    public bool IsFinal { get { return Get<bool>("IsFinal"); } set { SetValue("IsFinal", value); } }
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

    public bool IsLoaded { get; private set; }

    System.Collections.Generic.IEnumerable<StoreRow> MeterRows()
    {
      int meter = MeterKey;
      int self = ReadingKey;
      return DataStore.Table(TableName).Where(r => Converter.CastToInt(DataStore.Get(r, m_MeterColumn)) == meter
        && Converter.CastToInt(DataStore.Get(r, "ReadingKey")) != self);
    }

    static DateTime DateOf(StoreRow row)
    {
      return (DateTime) Converter.ConvertToType(DataStore.Get(row, "ReadingDateTime"), typeof(DateTime));
    }

    /// <summary>Loads the meter's reading taken last before this one's date; IsLoaded tells whether there was one.</summary>
    public Result GetPreviousReading()
    {
      DateTime at = ReadingDateTime;
      return LoadNeighbour(MeterRows().Where(r => DateOf(r) < at).OrderByDescending(DateOf).FirstOrDefault());
    }

    /// <summary>Loads the meter's reading taken first after this one's date, as GetPreviousReading.</summary>
    public Result GetNextReading()
    {
      DateTime at = ReadingDateTime;
      return LoadNeighbour(MeterRows().Where(r => DateOf(r) > at).OrderBy(DateOf).FirstOrDefault());
    }

    Result LoadNeighbour(StoreRow row)
    {
      IsLoaded = row != null;
      if (row != null)
        LoadFrom(row);
      return Result.Success;
    }

    StoreRow PreviousRow()
    {
      DateTime at = ReadingDateTime;
      return MeterRows().Where(r => DateOf(r) < at).OrderByDescending(DateOf).FirstOrDefault();
    }

    double PreviousReading(StoreRow row)
    {
      return Converter.CastToDouble(DataStore.Get(row, "Reading"));
    }

    public Result IsRollover(ref bool p_IsRollover)
    {
      StoreRow previous = PreviousRow();
      p_IsRollover = previous != null && Reading < PreviousReading(previous);
      return Result.Success;
    }

    public Result CalculateUsage(bool p_bExcludeCurrent, ref double p_Usage)
    {
      StoreRow previous = PreviousRow();
      p_Usage = previous == null ? 0 : Reading - PreviousReading(previous);
      return Result.Success;
    }

    public Result CalculateUsageForRollover(ref double p_Usage)
    {
      StoreRow previous = PreviousRow();
      int dials = Meter.UnitType.LowRegisterNumberOfDials;
      p_Usage = previous == null ? 0 : Math.Pow(10, dials) - PreviousReading(previous) + Reading;
      return Result.Success;
    }

    public int DaysBetweenReadings(DateTime p_ReadingDate, DateTime p_PreviousReadingDate)
    {
      return (p_ReadingDate.Date - p_PreviousReadingDate.Date).Days;
    }

    /// <summary>
    /// Stores the reading as a new one of its meter; a meter has one reading at a date and time.
    /// On request the usage is calculated first, and the next reading's usage again from this one.
    /// </summary>
    public Result Add(bool p_bCalculateUsage, bool p_bUpdateNextReading)
    {
      SetValue(m_MeterColumn, MeterKey);
      DateTime at = ReadingDateTime;
      if (MeterRows().Any(r => DateOf(r) == at))
        return new Result(this, DuplicateReadingCode, ResultSeverity.Error, "The meter already has a reading at " + at + ".");
      Result result = Prepare(p_bCalculateUsage);
      result += Add();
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
      if (!calculateUsage)
        return Result.Success;
      bool rollover = false;
      double usage = 0;
      Result result = IsRollover(ref rollover);
      result += rollover ? CalculateUsageForRollover(ref usage) : CalculateUsage(false, ref usage);
      Usage = usage;
      BillableUsage = usage;
      return result;
    }

    Result UpdateNext()
    {
      DateTime at = ReadingDateTime;
      StoreRow row = MeterRows().Where(r => DateOf(r) > at).OrderBy(DateOf).FirstOrDefault();
      if (row == null)
        return Result.Success;
      var next = (NetworkMeterReading<TMeter>) Activator.CreateInstance(GetType());
      next.CurrentUser = CurrentUser;
      next.LoadFrom(row);
      return next.Update(true, false);
    }
  }

  public abstract class NetworkMeterReadingCollection<T> : DataComponentCollection<T> where T : DataComponent, INetworkMeterReading, new()
  {
    readonly string m_MeterColumn;

    protected NetworkMeterReadingCollection(string meterColumn)
    {
      m_MeterColumn = meterColumn;
    }

    protected abstract int MeterKey { get; }

    /// <summary>Loads the meter's readings, the latest first.</summary>
    public override Result Load()
    {
      int meter = MeterKey;
      Result result = LoadWhere(r => Converter.CastToInt(DataStore.Get(r, m_MeterColumn)) == meter);
      Items.Sort((a, b) => b.ReadingDateTime.CompareTo(a.ReadingDateTime));
      return result;
    }
  }
}
