using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Property;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// A stay of an equipment asset at an address and position, from its installed date until its
  /// removed date (none while it is still there).
  /// </summary>
  public interface ILocationHistory : IComponent
  {
    int LocationKey { get; set; }
    IAsset Asset { get; }
    IAddress Address { get; }
    int Position { get; set; }
    DateTime InstalledDate { get; set; }
    DateTime RemovedDate { get; set; }
    string Comments { get; set; }
  }

  public interface ILocationHistoryCollection : IAssetDetails
  {
  }

  /// <summary>
  /// The positions that assets of one type may take at an address.
  /// </summary>
  public interface IAssetLocation : IComponent
  {
    IAssetType AssetType { get; }
    IAddress Address { get; }
    /// <summary>The highest position at the address.</summary>
    int Position { get; set; }
  }

  /// <summary>
  /// An asset that stands at an address and position, such as plant or fleet equipment.
  /// </summary>
  public partial interface IEquipmentAsset : IComponent
  {
    IAddress Address { get; }
    int Position { get; set; }
    /// <summary>Stores the asset's own values, not its detail records.</summary>
    Result UpdateAssetOnly();
  }

  public class LocationHistory : AssetDetail, ILocationHistory
  {
    public LocationHistory() : base("LocationHistory", "LocationKey")
    {
    }

    public int LocationKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public IAddress Address { get { return Ref<Property.Address>("Address"); } }

    public int Position
    {
      get { return Get<int>("Position"); }
      set { SetValue("Position", value); }
    }

    public DateTime InstalledDate
    {
      get { return Get<DateTime>("InstalledDate"); }
      set { SetValue("InstalledDate", value); }
    }

    public DateTime RemovedDate
    {
      get { return Get<DateTime>("RemovedDate"); }
      set { SetValue("RemovedDate", value); }
    }

    public string Comments
    {
      get { return Get<string>("Comments"); }
      set { SetValue("Comments", value); }
    }
  }

  public class LocationHistoryCollection : AssetDetailCollection<LocationHistory>, ILocationHistoryCollection
  {
  }

  public class AssetLocation : DataComponent, IAssetLocation
  {
    public AssetLocation() : base("AssetLocation", "AssetLocationKey")
    {
    }

    public IAssetType AssetType { get { return Ref<AssetType>("AssetType"); } }
    public IAddress Address { get { return Ref<Property.Address>("Address"); } }

    public int Position
    {
      get { return Get<int>("Position"); }
      set { SetValue("Position", value); }
    }

    /// <summary>Loads the locations of the asset type set at the address set.</summary>
    public override Result LoadByID()
    {
      int type = AssetType.AssetType;
      int address = Address.AddressKey;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r =>
        Converter.CastToInt(DataStore.Get(r, "AssetType")) == type && Converter.CastToInt(DataStore.Get(r, "Address")) == address);
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }

  public partial class Asset : IEquipmentAsset
  {
    public IAddress Address { get { return Ref<Property.Address>("Address"); } }

    public int Position
    {
      get { return Get<int>("Position"); }
      set { SetValue("Position", value); }
    }

    public Result UpdateAssetOnly()
    {
      return Update();
    }
  }

  public partial class AssetCollection
  {
    /// <summary>Loads only the assets at this address, when set.</summary>
    public int Address { get; set; }
  }
}
