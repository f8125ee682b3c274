/*
 * Records the tires on an asset, one row per tire, with the wheel it sits on and the readings
 * taken when it went on; an asset reaches them through AssetTires. Scalar properties map one
 * column each through Get and SetValue, and the coded ones are built by Code on each read.
 * AddAssetTire and UpdateAssetTire hand the row to the base Add and Update. The collection
 * declares no members of its own, so unlike contacts and warranties it has no typed Add.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// A tire mounted on a vehicle or equipment asset at one position, with its wheel and the usage
  /// it had when installed.
  /// </summary>
  public interface IAssetTires : IComponent
  {
    int AssetTireKey { get; set; }
    IAsset Asset { get; }
    IComponentCode TirePosition { get; }
    IComponentCode TireType { get; }
    IComponentCode TreadType { get; }
    string TireSize { get; set; }
    IComponentCode TireManufacturer { get; }
    string TireModelNumber { get; set; }
    string TireSerialNumber { get; set; }
    string TireWarranty { get; set; }
    DateTime InstalledDate { get; set; }
    IComponentCode WheelType { get; }
    string WheelSize { get; set; }
    IComponentCode WheelManufacturer { get; }
    string WheelModelNumber { get; set; }
    double TireMileageAtInstallation { get; set; }
    double OdometerAtInstallation { get; set; }
    string Comments { get; set; }
    Result AddAssetTire();
    Result UpdateAssetTire();
  }

  public interface IAssetTiresCollection : IAssetDetails
  {
  }

  public partial interface IAsset
  {
    IAssetTiresCollection AssetTires { get; }
  }

  public partial class Asset
  {
    public IAssetTiresCollection AssetTires
    {
      get { return Details<AssetTiresCollection>(); }
    }
  }

  public class AssetTires : AssetDetail, IAssetTires
  {
    /// <summary>
    /// AssetTireKey is the key column named here and is read and written through KeyValue; the row
    /// name is the plural AssetTires.
    /// </summary>
    public AssetTires() : base("AssetTires", "AssetTireKey")
    {
    }

    public int AssetTireKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public IComponentCode TirePosition { get { return Code("TirePosition"); } }
    public IComponentCode TireType { get { return Code("TireType"); } }
    public IComponentCode TreadType { get { return Code("TreadType"); } }
    /// <summary>
    /// Both manufacturer codes pass "Manufacturer" as a second argument, while the other codes pass
    /// only their column. So tire and wheel manufacturers are coded alike, though they are kept in
    /// separate columns.
    /// </summary>
    public IComponentCode TireManufacturer { get { return Code("TireManufacturer", "Manufacturer"); } }
    public IComponentCode WheelType { get { return Code("WheelType"); } }
    public IComponentCode WheelManufacturer { get { return Code("WheelManufacturer", "Manufacturer"); } }

    public string TireSize
    {
      get { return Get<string>("TireSize"); }
      set { SetValue("TireSize", value); }
    }

    public string TireModelNumber
    {
      get { return Get<string>("TireModelNumber"); }
      set { SetValue("TireModelNumber", value); }
    }

    public string TireSerialNumber
    {
      get { return Get<string>("TireSerialNumber"); }
      set { SetValue("TireSerialNumber", value); }
    }

    public string TireWarranty
    {
      get { return Get<string>("TireWarranty"); }
      set { SetValue("TireWarranty", value); }
    }

    public DateTime InstalledDate
    {
      get { return Get<DateTime>("InstalledDate"); }
      set { SetValue("InstalledDate", value); }
    }

    public string WheelSize
    {
      get { return Get<string>("WheelSize"); }
      set { SetValue("WheelSize", value); }
    }

    public string WheelModelNumber
    {
      get { return Get<string>("WheelModelNumber"); }
      set { SetValue("WheelModelNumber", value); }
    }

    public double TireMileageAtInstallation
    {
      get { return Get<double>("TireMileageAtInstallation"); }
      set { SetValue("TireMileageAtInstallation", value); }
    }

    public double OdometerAtInstallation
    {
      get { return Get<double>("OdometerAtInstallation"); }
      set { SetValue("OdometerAtInstallation", value); }
    }

    public string Comments
    {
      get { return Get<string>("Comments"); }
      set { SetValue("Comments", value); }
    }

    public Result AddAssetTire()
    {
      // Stores the tire through the base Add, where the contact and warranty details call Insert;
      // what each of these does is decided by the base.
      return Add();
    }

    public Result UpdateAssetTire()
    {
      return Update();
    }
  }

  /// <summary>
  /// No typed Add is declared, so items reach this collection only through members of
  /// AssetDetailCollection.
  /// </summary>
  public class AssetTiresCollection : AssetDetailCollection<AssetTires>, IAssetTiresCollection
  {
  }
}
