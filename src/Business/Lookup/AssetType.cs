using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// How an asset type is built: the product's own (system) types, or the agency-defined kinds.
  /// </summary>
  public enum AssetTypeClass
  {
    System,
    Simple,
    Network,
    Segment,
    Linear,
    Roadway
  }

  /// <summary>
  /// A kind of asset (water main, hydrant, ...): its code, names, the component class that holds
  /// its assets, the lookup pages that search it and the licence family it belongs to.
  /// </summary>
  public partial interface IAssetType : IComponent
  {
    /// <summary>The type code, the key of the asset types table.</summary>
    int AssetType { get; set; }
    string Description { get; set; }
    string FullDisplayName { get; }
    string ShortDisplayName { get; }
    /// <summary>The class name of the component that holds assets of this type.</summary>
    string ComponentMoniker { get; }
    /// <summary>The lookup applet that searches assets of this type.</summary>
    string AppletMoniker { get; }
    /// <summary>The folder of the type's search parameter and grid controls, under the lookup's folder.</summary>
    string SearchPagePath { get; }
    AssetTypeClass Class { get; }
    IAssetTypeConfiguration AssetTypeConfiguration { get; }
    bool IsSystemType();
    bool HasPurchasedLicenseFamily();
    /// <summary>The types whose parent type this one is.</summary>
    IAssetTypeCollection GetChildren();
    /// <summary>Whether the user holds the right ("View", "Edit", ...) on assets of this type.</summary>
    bool HasAccess(string right);
  }

  /// <summary>Settings of an asset type.</summary>
  public partial interface IAssetTypeConfiguration
  {
    /// <summary>The asset list whose types an asset control of this type offers.</summary>
    string AssetTypeListId { get; }
  }

  public partial interface IAssetTypeCollection : IComponentCollection, IEnumerable<IAssetType>
  {
    /// <summary>Loads the types whose parent is this type (when set), else all types.</summary>
    int ParentType { get; set; }
    /// <summary>The types whose licence family has been purchased.</summary>
    IEnumerable<IAssetType> PurchasedAssetTypes { get; }
    /// <summary>The purchased types the user may edit assets of.</summary>
    IEnumerable<IAssetType> PurchasedAssetTypesWithEditAccess { get; }
  }

  public partial class AssetType : DataComponent, IAssetType
  {
    public AssetType() : base("AssetType", "AssetType")
    {
    }

    int IAssetType.AssetType
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    /// <summary>The type code (the component's key; named so for bind paths "AssetType.AssetType").</summary>
    public int AssetTypeCode
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public string Description
    {
      get { return Get<string>("Description"); }
      set { SetValue("Description", value); }
    }

    /// <summary>The full display name; the description when none is stored.</summary>
    public string FullDisplayName
    {
      get
      {
        string name = Get<string>("FullDisplayName");
        return string.IsNullOrEmpty(name) ? Description : name;
      }
    }

    public string ShortDisplayName
    {
      get
      {
        string name = Get<string>("ShortDisplayName");
        return string.IsNullOrEmpty(name) ? Description : name;
      }
    }

    public string ComponentMoniker { get { return Get<string>("Moniker"); } }
    public string AppletMoniker { get { return Get<string>("AppletMoniker"); } }
    public string SearchPagePath { get { return Get<string>("SearchPagePath"); } }
    public string LicenseFamily { get { return Get<string>("LicenseFamily"); } }
    public int ParentType { get { return Get<int>("ParentType"); } }

    public AssetTypeClass Class
    {
      get
      {
        string c = Get<string>("Class");
        AssetTypeClass value;
        return !string.IsNullOrEmpty(c) && Enum.TryParse(c, true, out value) ? value : AssetTypeClass.System;
      }
    }

    public IAssetTypeConfiguration AssetTypeConfiguration
    {
      get { return new Configuration(Get<string>("AssetTypeList")) { Owner = this }; }
    }

    /// <summary>The product's own types; agency-defined types have a Simple, Network or Segment class.</summary>
    public bool IsSystemType()
    {
      AssetTypeClass c = Class;
      return c != AssetTypeClass.Simple && c != AssetTypeClass.Network && c != AssetTypeClass.Segment;
    }

    /// <summary>The licence check for the type's family, whatever the family cell holds.</summary>
    public bool HasPurchasedLicenseFamily()
    {
      return CurrentUser != null && CurrentUser.HasPurchasedServerLicense(LicenseFamily);
    }

    public IAssetTypeCollection GetChildren()
    {
      var children = new AssetTypeCollection();
      children.CurrentUser = CurrentUser;
      children.ParentType = KeyValue;
      children.Load();
      return children;
    }

    /// <summary>The right is held unless taken away under "AssetManagement/AssetType/&lt;code&gt;/&lt;right&gt;".</summary>
    public bool HasAccess(string right)
    {
      return CurrentUser == null || CurrentUser.HasAccess("AssetManagement", "AssetType", KeyValue.ToString(), right);
    }

    public override string ToString() { return Description; }

    partial class Configuration : IAssetTypeConfiguration
    {
      public Configuration(string listId) { AssetTypeListId = listId; }
      public string AssetTypeListId { get; private set; }
    }
  }

  public partial class AssetTypeCollection : DataComponentCollection<AssetType>, IAssetTypeCollection
  {
    public int ParentType { get; set; }

    public override Result Load()
    {
      int parent = ParentType;
      Result result = LoadWhere(row => parent <= NullDefault.IntDefault || Converter.CastToInt(DataStore.Get(row, "ParentType")) == parent);
      Items.Sort((a, b) => a.AssetTypeCode.CompareTo(b.AssetTypeCode));
      return Items.Count == 0 ? Result.NoDataFound : result;
    }

    public IEnumerable<IAssetType> PurchasedAssetTypes
    {
      get { return Items.Where(t => t.HasPurchasedLicenseFamily()).Cast<IAssetType>().ToList(); }
    }

    /// <summary>The purchased types whose "Edit" right the user holds.</summary>
    public IEnumerable<IAssetType> PurchasedAssetTypesWithEditAccess
    {
      get { return PurchasedAssetTypes.Where(t => t.HasAccess("Edit")).ToList(); }
    }

    IEnumerator<IAssetType> IEnumerable<IAssetType>.GetEnumerator()
    {
      return Items.Cast<IAssetType>().GetEnumerator();
    }
  }
}
