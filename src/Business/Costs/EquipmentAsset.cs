using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
  /// <summary>What a usage reading of an equipment asset came from.</summary>
  public enum TotalUsageSourceType
  {
    None = 0,
    Inspection = 'I',
    WorkOrder = 'W'
  }

  /// <summary>The asset types whose keys the costs applet names.</summary>
  public static class AssetTypes
  {
    public const int FleetEquipment = 110;
  }

  public partial interface IEquipmentAsset
  {
    /// <summary>The equipment's usage meter (hours or miles used in all).</summary>
    double TotalUsage { get; set; }
  }

  /// <summary>
  /// An asset that is a piece of equipment with a usage meter (a vehicle, fleet or plant
  /// equipment): its type's code table gives the rate; a reading of the meter records when it was
  /// taken and what it came from.
  /// </summary>
  public abstract partial class EquipmentAsset : Asset
  {
    /// <summary>The licence the equipment's asset type needs (its licence family).</summary>
    public string SystemLicense
    {
      get { return Converter.CastToString(DataStore.Get(DataStore.Find("AssetType", "AssetType", AssetType.AssetType), "LicenseFamily")) ?? ""; }
    }

    public TotalUsageSourceType TotalUsageSourceType
    {
      get
      {
        string s = Get<string>("TotalUsageSourceType");
        return string.IsNullOrEmpty(s) ? TotalUsageSourceType.None : (TotalUsageSourceType) s[0];
      }
      set { SetValue("TotalUsageSourceType", value == TotalUsageSourceType.None ? null : ((char) value).ToString()); }
    }

    /// <summary>The key of the record the last usage reading came from.</summary>
    public int TotalUsageSource
    {
      get { return Get<int>("TotalUsageSource"); }
      set { SetValue("TotalUsageSource", value); }
    }

    /// <summary>When the last usage reading was taken.</summary>
    public DateTime TotalUsageDateTime
    {
      get { return Get<DateTime>("TotalUsageDateTime"); }
    }

    /// <summary>Stores the equipment with its usage reading taken at the time given.</summary>
    public Result Update(DateTime readingTime)
    {
      SetValue("TotalUsageDateTime", readingTime);
      return Update();
    }

    /// <summary>Loads the equipment of the ID held among the assets of its class's asset type.</summary>
    public override Result LoadByID()
    {
      AssetType.AssetType = BaseClassUtil.GetTypeCodeFromAssetMoniker(GetType().FullName);
      return LoadAssetByIDandType();
    }
  }
}

namespace Welririx.AssetManagement.Fleet
{
  public partial interface IVehicleType : IRateCode { }

  /// <summary>A type of vehicle with its rate (table VehicleType).</summary>
  public partial class VehicleType : RateCode, IVehicleType
  {
    public VehicleType() : base("VehicleType") { }
    public VehicleType(Func<object> get, Action<object> set) : base("VehicleType", get, set) { }
  }

  public partial interface IFleetEquipmentType : IRateCode { }

  /// <summary>A type of fleet equipment with its rate (table FleetEquipmentType).</summary>
  public partial class FleetEquipmentType : RateCode, IFleetEquipmentType
  {
    public FleetEquipmentType() : base("FleetEquipmentType") { }
    public FleetEquipmentType(Func<object> get, Action<object> set) : base("FleetEquipmentType", get, set) { }
  }

  public partial interface IVehicle : IComponent
  {
    int AssetKey { get; set; }
    string ID { get; set; }
    double TotalUsage { get; set; }
    IVehicleType UnitType { get; }
    string SystemLicense { get; }
    TotalUsageSourceType TotalUsageSourceType { get; set; }
    int TotalUsageSource { get; set; }
    Result Update(DateTime readingTime);
  }

  public partial class Vehicle : EquipmentAsset, IVehicle
  {
    IVehicleType IVehicle.UnitType
    {
      get { return new VehicleType(() => GetValue("UnitType"), v => SetValue("UnitType", v)); }
    }
  }

  public partial interface IFleetEquipment : IComponent
  {
    int AssetKey { get; set; }
    string ID { get; set; }
    double TotalUsage { get; set; }
    IFleetEquipmentType UnitType { get; }
    string SystemLicense { get; }
    TotalUsageSourceType TotalUsageSourceType { get; set; }
    int TotalUsageSource { get; set; }
    Result Update(DateTime readingTime);
  }

  public partial class FleetEquipment : EquipmentAsset, IFleetEquipment
  {
    IFleetEquipmentType IFleetEquipment.UnitType
    {
      get { return new FleetEquipmentType(() => GetValue("UnitType"), v => SetValue("UnitType", v)); }
    }
  }
}

namespace Welririx.AssetManagement.Plant
{
  public partial interface IPlantEquipmentType : IRateCode { }

  /// <summary>A type of plant equipment with its rate (table PlantEquipmentType).</summary>
  public partial class PlantEquipmentType : RateCode, IPlantEquipmentType
  {
    public PlantEquipmentType() : base("PlantEquipmentType") { }
    public PlantEquipmentType(Func<object> get, Action<object> set) : base("PlantEquipmentType", get, set) { }
  }

  public partial interface IPlantEquipment : IComponent
  {
    int AssetKey { get; set; }
    string ID { get; set; }
    double TotalUsage { get; set; }
    IPlantEquipmentType UnitType { get; }
    string SystemLicense { get; }
    TotalUsageSourceType TotalUsageSourceType { get; set; }
    int TotalUsageSource { get; set; }
    Result Update(DateTime readingTime);
  }

  public partial class PlantEquipment : EquipmentAsset, IPlantEquipment
  {
    IPlantEquipmentType IPlantEquipment.UnitType
    {
      get { return new PlantEquipmentType(() => GetValue("UnitType"), v => SetValue("UnitType", v)); }
    }
  }
}
