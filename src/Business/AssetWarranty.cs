/*
 * Keeps an asset's warranties as AssetDetail rows and reaches them from an asset through
 * Warranties. Each property maps one column. Only the manufacturer is a code: the warranty type is
 * free text, and the contact is a bare int column rather than a reference as in AssetContact.
 * AddWarranty and UpdateWarranty pass the row to the base Insert and Update, and the collection's
 * Add casts to the concrete class first.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;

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

  public interface IAssetWarrantyCollection : IAssetDetails
  {
    Result Add(IAssetWarranty warranty);
  }

  public partial interface IAsset
  {
    IAssetWarrantyCollection Warranties { get; }
  }

  public partial class Asset
  {
    public IAssetWarrantyCollection Warranties
    {
      get { return Details<AssetWarrantyCollection>(); }
    }
  }

  public class AssetWarranty : AssetDetail, IAssetWarranty
  {
    /// <summary>
    /// The key column is named Warranty, not WarrantyKey, and the key property of the same name
    /// reads and writes KeyValue.
    /// </summary>
    public AssetWarranty() : base("AssetWarranty", "Warranty")
    {
    }

    public int Warranty
    {
      get { return KeyValue; }
      set { KeyValue = value; }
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
      get { return Code("Manufacturer"); }
    }

    /// <summary>
    /// Contact holds whatever int the column has; nothing here loads a contact from it.
    /// </summary>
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
      return Insert();
    }

    public Result UpdateWarranty()
    {
      return Update();
    }
  }

  public class AssetWarrantyCollection : AssetDetailCollection<AssetWarranty>, IAssetWarrantyCollection
  {
    public Result Add(IAssetWarranty warranty)
    {
      // Only AssetWarranty instances get through the cast; any other IAssetWarranty throws
      // InvalidCastException.
      return AddItem((AssetWarranty) warranty);
    }
  }
}
