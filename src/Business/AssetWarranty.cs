using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// One warranty of an asset: its number, type, manufacturer, contact, details and dates.
  /// </summary>
  public interface IAssetWarranty : IComponent
  {
    int Warranty { get; set; }
    IAsset Asset { get; }
    string WarrantyNumber { get; set; }
    string WarrantyType { get; set; }
    IComponentCode Manufacturer { get; }
    int Contact { get; set; }
    string Details { get; set; }
    DateTime EffectiveDate { get; set; }
    DateTime ExpireDate { get; set; }
    Result LoadByKey();
    Result CopyFrom(object source);
    Result AddWarranty();
    Result UpdateWarranty();
  }

  public interface IAssetWarrantyCollection : IComponentCollection
  {
    /// <summary>The key of the asset whose warranties the collection loads.</summary>
    int Asset { get; set; }
    Result Add(IAssetWarranty warranty);
  }

  public class AssetWarranty : DataComponent, IAssetWarranty
  {
    private Asset m_Asset = new Asset();

    public AssetWarranty() : base("AssetWarranty", "Warranty")
    {
    }

    public int Warranty
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public IAsset Asset
    {
      get
      {
        m_Asset.CurrentUser = CurrentUser;
        return m_Asset;
      }
    }

    public string WarrantyNumber
    {
      get { return Get<string>("WarrantyNumber"); }
      set { SetValue("WarrantyNumber", value); }
    }

    public string WarrantyType
    {
      get { return Get<string>("WarrantyType"); }
      set { SetValue("WarrantyType", value); }
    }

    public IComponentCode Manufacturer
    {
      get { return new ComponentCode("Manufacturer", () => GetValue("Manufacturer"), v => SetValue("Manufacturer", v)); }
    }

    public int Contact
    {
      get { return Get<int>("Contact"); }
      set { SetValue("Contact", value); }
    }

    public string Details
    {
      get { return Get<string>("Details"); }
      set { SetValue("Details", value); }
    }

    public DateTime EffectiveDate
    {
      get { return Get<DateTime>("EffectiveDate"); }
      set { SetValue("EffectiveDate", value); }
    }

    public DateTime ExpireDate
    {
      get { return Get<DateTime>("ExpireDate"); }
      set { SetValue("ExpireDate", value); }
    }

    /// <summary>
    /// Stores the warranty as a new one of its asset.
    /// </summary>
    public Result AddWarranty()
    {
      SetValue("AssetKey", m_Asset.AssetKey);
      return Insert();
    }

    public Result UpdateWarranty()
    {
      SetValue("AssetKey", m_Asset.AssetKey);
      return Update();
    }

    protected override void OnLoaded()
    {
      m_Asset = new Asset();
      m_Asset.AssetKey = Get<int>("AssetKey");
    }
  }

  public class AssetWarrantyCollection : DataComponentCollection<AssetWarranty>, IAssetWarrantyCollection
  {
    public int Asset { get; set; }

    public override Result Load()
    {
      int asset = Asset;
      return LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "AssetKey")) == asset);
    }

    /// <summary>
    /// Adds the warranty to the list only; it is stored when its owner saves.
    /// </summary>
    public Result Add(IAssetWarranty warranty)
    {
      Items.Add((AssetWarranty) warranty);
      return Result.Success;
    }
  }
}
