/*
 * Models street light brackets and luminaires as asset details. The interfaces describe them, and
 * LightBracket and LightLuminair map each property onto a column of their own table. They read
 * values with Get, write them with SetValue, follow the Asset column to the owning street light,
 * and wrap coded columns as IComponentCode through Code. The typed collections add items by
 * casting to the concrete class. The partial Asset and its interfaces expose both collections
 * through Details, with luminaires on IAssetBase and brackets on IAsset.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement.Street
{
  /// <summary>
  /// A bracket that holds a street light's luminaire on its pole.
  /// </summary>
  public interface ILightBracket : IComponent
  {
    int LightBracketKey { get; set; }
    IAsset StreetLight { get; }
    string BracketNumber { get; set; }
    IComponentCode Type { get; }
    IComponentCode Material { get; }
    double MountingHeight { get; set; }
    DateTime InstalledDate { get; set; }
    string Project { get; set; }
    Result LoadByKey();
    Result CopyFrom(object source);
    Result Add();
    Result Update();
  }

  public interface ILightBracketCollection : IAssetDetails
  {
    Result Add(ILightBracket bracket);
    Result Remove(IComponent bracket);
  }

  /// <summary>
  /// A luminaire of a street light: its lamps, ballast and wattages.
  /// </summary>
  public interface ILightLuminair : IComponent
  {
    int LuminairKey { get; set; }
    IAsset StreetLight { get; }
    string LuminairNumber { get; set; }
    IComponentCode Manufacturer { get; }
    IComponentCode LuminairType { get; }
    string LuminairModel { get; set; }
    IComponentCode LampType { get; }
    IComponentCode LampManufacturer { get; }
    string LampModel { get; set; }
    double LampWattage { get; set; }
    int NumberOfLamps { get; set; }
    IComponentCode HolderType { get; }
    IComponentCode DistributionType { get; }
    IComponentCode BallastType { get; }
    double CircuitWattage { get; set; }
    DateTime InstalledDate { get; set; }
    Result LoadByKey();
    Result CopyFrom(object source);
    Result Add();
    Result Update();
  }

  public interface ILightLuminairCollection : IAssetDetails
  {
    Result Add(ILightLuminair luminair);
    Result Remove(IComponent luminair);
  }

  public class LightBracket : AssetDetail, ILightBracket
  {
    public LightBracket() : base("LightBracket", "LightBracketKey")
    {
    }

    public int LightBracketKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    /// <summary>
    /// Read-only here: nothing in this class changes which asset the bracket belongs to; it only
    /// follows the Asset column to the street light.
    /// </summary>
    public IAsset StreetLight { get { return Ref<Asset>("Asset"); } }

    public string BracketNumber
    {
      get { return Get<string>("BracketNumber"); }
      set { SetValue("BracketNumber", value); }
    }

    public IComponentCode Type { get { return Code("Type", "BracketType"); } }
    public IComponentCode Material { get { return Code("Material", "BracketMaterial"); } }

    public double MountingHeight
    {
      get { return Get<double>("MountingHeight"); }
      set { SetValue("MountingHeight", value); }
    }

    public DateTime InstalledDate
    {
      get { return Get<DateTime>("InstalledDate"); }
      set { SetValue("InstalledDate", value); }
    }

    public string Project
    {
      get { return Get<string>("Project"); }
      set { SetValue("Project", value); }
    }

  }

  public class LightLuminair : AssetDetail, ILightLuminair
  {
    public LightLuminair() : base("LightLuminair", "LuminairKey")
    {
    }

    public int LuminairKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public IAsset StreetLight { get { return Ref<Asset>("Asset"); } }

    public string LuminairNumber
    {
      get { return Get<string>("LuminairNumber"); }
      set { SetValue("LuminairNumber", value); }
    }

    public IComponentCode Manufacturer { get { return Code("Manufacturer"); } }
    public IComponentCode LuminairType { get { return Code("LuminairType"); } }
    public IComponentCode LampType { get { return Code("LampType"); } }
    /// <summary>
    /// Reads the LampManufacturer column but passes "Manufacturer" as the second name, as Type and
    /// Material of LightBracket pass a second name; the other coded properties of the luminaire
    /// pass only their column.
    /// </summary>
    public IComponentCode LampManufacturer { get { return Code("LampManufacturer", "Manufacturer"); } }
    public IComponentCode HolderType { get { return Code("HolderType"); } }
    public IComponentCode DistributionType { get { return Code("DistributionType"); } }
    public IComponentCode BallastType { get { return Code("BallastType"); } }

    public string LuminairModel
    {
      get { return Get<string>("LuminairModel"); }
      set { SetValue("LuminairModel", value); }
    }

    public string LampModel
    {
      get { return Get<string>("LampModel"); }
      set { SetValue("LampModel", value); }
    }

    /// <summary>
    /// LampWattage, NumberOfLamps and CircuitWattage are stored exactly as given. Nothing here
    /// derives CircuitWattage from the lamps, so a caller that changes the lamps must update it
    /// too.
    /// </summary>
    public double LampWattage
    {
      get { return Get<double>("LampWattage"); }
      set { SetValue("LampWattage", value); }
    }

    public int NumberOfLamps
    {
      get { return Get<int>("NumberOfLamps"); }
      set { SetValue("NumberOfLamps", value); }
    }

    public double CircuitWattage
    {
      get { return Get<double>("CircuitWattage"); }
      set { SetValue("CircuitWattage", value); }
    }

    public DateTime InstalledDate
    {
      get { return Get<DateTime>("InstalledDate"); }
      set { SetValue("InstalledDate", value); }
    }

  }

  public class LightBracketCollection : AssetDetailCollection<LightBracket>, ILightBracketCollection
  {
    /// <summary>
    /// The cast requires the concrete LightBracket: any other implementation of ILightBracket
    /// throws InvalidCastException before AddItem runs, while a null passes the cast unchanged.
    /// </summary>
    public Result Add(ILightBracket bracket) { return AddItem((LightBracket) bracket); }
  }

  public class LightLuminairCollection : AssetDetailCollection<LightLuminair>, ILightLuminairCollection
  {
    /// <summary>
    /// Same rule as LightBracketCollection.Add: only a LightLuminair, or null, passes the cast.
    /// </summary>
    public Result Add(ILightLuminair luminair) { return AddItem((LightLuminair) luminair); }
  }
}

namespace Welririx.AssetManagement
{
  using Welririx.AssetManagement.Street;

  public partial interface IAssetBase
  {
    /// <summary>
    /// Luminaires sit on IAssetBase and brackets on IAsset, so code holding only an IAssetBase
    /// reference sees luminaires but not brackets.
    /// </summary>
    ILightLuminairCollection LightLuminairs { get; }
  }

  public partial interface IAsset
  {
    ILightBracketCollection LightBrackets { get; }
  }

  public partial class Asset
  {
    public ILightLuminairCollection LightLuminairs { get { return Details<LightLuminairCollection>(); } }
    public ILightBracketCollection LightBrackets { get { return Details<LightBracketCollection>(); } }
  }
}
