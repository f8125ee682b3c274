/*
 * Keeps the contacts of an asset, one row per contact and capacity, and reaches them from an asset
 * through its AssetContacts property. Each scalar property reads and writes its own column through
 * Get and SetValue, while the contact and the capacity come through Ref and Code. AddContact and
 * UpdateContact hand the row to the base Insert and Update. The collection's Add casts to the
 * concrete class before adding.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Resources;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// A contact of an asset in one capacity (owner, operator, ...), with the dates it holds it.
  /// </summary>
  public interface IAssetContact : IComponent
  {
    int AssetContactKey { get; set; }
    IAsset Asset { get; }
    IContactIdentity Contact { get; }
    IComponentCode Capacity { get; }
    DateTime CapacityFromDateTime { get; set; }
    DateTime CapacityToDateTime { get; set; }
    string Unit { get; set; }
    string Comments { get; set; }
    Result LoadByKey();
    Result CopyFrom(object source);
    Result AddContact();
    Result UpdateContact();
  }

  public interface IAssetContactCollection : IAssetDetails
  {
    Result Add(IAssetContact contact);
  }

  public partial interface IAsset
  {
    IAssetContactCollection AssetContacts { get; }
  }

  public partial class Asset
  {
    public IAssetContactCollection AssetContacts
    {
      get { return Details<AssetContactCollection>(); }
    }
  }

  public class AssetContact : AssetDetail, IAssetContact
  {
    /// <summary>
    /// The second name is the key column, which AssetContactKey reads and writes through KeyValue.
    /// LoadByKey and CopyFrom are not defined in this class, so they come from its base.
    /// </summary>
    public AssetContact() : base("AssetContact", "AssetContactKey")
    {
    }

    public int AssetContactKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public IContactIdentity Contact
    {
      get { return Ref<ContactIdentity>("Contact"); }
    }

    public IComponentCode Capacity
    {
      get { return Code("Capacity"); }
    }

    public DateTime CapacityFromDateTime
    {
      get { return Get<DateTime>("CapacityFromDateTime"); }
      set { SetValue("CapacityFromDateTime", value); }
    }

    public DateTime CapacityToDateTime
    {
      get { return Get<DateTime>("CapacityToDateTime"); }
      set { SetValue("CapacityToDateTime", value); }
    }

    public string Unit
    {
      get { return Get<string>("Unit"); }
      set { SetValue("Unit", value); }
    }

    public string Comments
    {
      get { return Get<string>("Comments"); }
      set { SetValue("Comments", value); }
    }

    public Result AddContact()
    {
      return Insert();
    }

    public Result UpdateContact()
    {
      return Update();
    }
  }

  public class AssetContactCollection : AssetDetailCollection<AssetContact>, IAssetContactCollection
  {
    public Result Add(IAssetContact contact)
    {
      // The cast accepts only AssetContact instances: any other IAssetContact throws
      // InvalidCastException, and null passes through unchanged.
      return AddItem((AssetContact) contact);
    }
  }
}
