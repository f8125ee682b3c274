using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Water
{
  /// <summary>How a meter unit type's registers are read; a compound meter has a high and a low register.</summary>
  [Flags]
  public enum MeterRegisterConfig
  {
    None = 0,
    Digital = 1,
    CompoundMeterWithUnitMultipliers = 2,
    MeterEnergyAccumulation = 4,
    MeterRegUseCorrection = 8,
    MeterReadingFilter = 16
  }

  /// <summary>
  /// A unit type of water meter: its register configuration, the multipliers that turn register
  /// units into the unit of measure, the decimals and the dials of its registers.
  /// </summary>
  public interface IWaterMeterUnitType : IComponent
  {
    string Code { get; set; }
    string Description { get; set; }
    MeterRegisterConfig Configuration { get; set; }
    double LowRegisterMultiplier { get; set; }
    double HighRegisterMultiplier { get; set; }
    int LowRegisterNumberOfDecimals { get; set; }
    int LowRegisterNumberOfDials { get; set; }
    int HighRegisterNumberOfDials { get; set; }
    string UnitOfMeasure { get; set; }
  }

  public class WaterMeterUnitType : DataComponent, IWaterMeterUnitType
  {
    public WaterMeterUnitType() : base("WaterMeterUnitType", "Code")
    {
    }

    /// <summary>The unit type's code, its key; " " or empty when the meter has none.</summary>
    public string Code
    {
      get { return Get<string>("Code") ?? ""; }
      set { SetValue("Code", value); }
    }

    public string Description
    {
      get { return Get<string>("Description"); }
      set { SetValue("Description", value); }
    }

    public MeterRegisterConfig Configuration
    {
      get { return (MeterRegisterConfig) Converter.CastToInt(GetValue("Configuration")); }
      set { SetValue("Configuration", (int) value); }
    }

    public double LowRegisterMultiplier
    {
      get { return Get<double>("LowRegisterMultiplier"); }
      set { SetValue("LowRegisterMultiplier", value); }
    }

    public double HighRegisterMultiplier
    {
      get { return Get<double>("HighRegisterMultiplier"); }
      set { SetValue("HighRegisterMultiplier", value); }
    }

    public int LowRegisterNumberOfDecimals
    {
      get { return Get<int>("LowRegisterNumberOfDecimals"); }
      set { SetValue("LowRegisterNumberOfDecimals", value); }
    }

    public int LowRegisterNumberOfDials
    {
      get { return Get<int>("LowRegisterNumberOfDials"); }
      set { SetValue("LowRegisterNumberOfDials", value); }
    }

    public int HighRegisterNumberOfDials
    {
      get { return Get<int>("HighRegisterNumberOfDials"); }
      set { SetValue("HighRegisterNumberOfDials", value); }
    }

    public string UnitOfMeasure
    {
      get { return Get<string>("UnitOfMeasure"); }
      set { SetValue("UnitOfMeasure", value); }
    }

    /// <summary>The code is the key: a unit type loads by its code.</summary>
    public override Result LoadByKey()
    {
      StoreRow row = DataStore.Find(TableName, "Code", Code);
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }

  /// <summary>The service address a meter sits at.</summary>
  public class MeterAddress
  {
    readonly Func<object> m_Get;
    readonly Action<object> m_Set;

    public MeterAddress(Func<object> get, Action<object> set)
    {
      m_Get = get;
      m_Set = set;
    }

    public int AddressKey
    {
      get { return Converter.CastToInt(m_Get()); }
      set { m_Set(value); }
    }
  }

  /// <summary>A water meter: an asset of its own table, keyed by the asset's key.</summary>
  public interface IWaterMeter : IComponent
  {
    int AssetKey { get; set; }
    IWaterMeterUnitType UnitType { get; }
    MeterAddress Address { get; }
    /// <summary>The meter's position at its address, when an address has several meters.</summary>
    int Position { get; set; }
  }

  public class WaterMeter : DataComponent, IWaterMeter
  {
    WaterMeterUnitType m_UnitType;
    int m_LoadedKey;

    public WaterMeter() : base("WaterMeter", "AssetKey")
    {
    }

    public int AssetKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    protected override void OnLoaded()
    {
      m_LoadedKey = AssetKey;
    }

    /// <summary>
    /// A meter that a reading names by key only is loaded when its details are first asked for.
    /// </summary>
    void EnsureLoaded()
    {
      if (AssetKey > NullDefault.IntDefault && m_LoadedKey != AssetKey)
      {
        int key = AssetKey;
        if (LoadByKey().IsNoDataFound)
          AssetKey = key;
        m_LoadedKey = key;
      }
    }

    /// <summary>The meter's unit type, loaded from its code.</summary>
    public IWaterMeterUnitType UnitType
    {
      get
      {
        EnsureLoaded();
        string code = Get<string>("UnitType") ?? "";
        if (m_UnitType == null || m_UnitType.Code != code)
        {
          m_UnitType = new WaterMeterUnitType();
          m_UnitType.CurrentUser = CurrentUser;
          m_UnitType.Code = code;
          if (code.Trim().Length > 0)
            m_UnitType.LoadByKey();
        }
        return m_UnitType;
      }
    }

    public MeterAddress Address
    {
      get { EnsureLoaded(); return new MeterAddress(() => GetValue("Address"), v => SetValue("Address", v)); }
    }

    public int Position
    {
      get { EnsureLoaded(); return Get<int>("Position"); }
      set { SetValue("Position", value); }
    }
  }
}
