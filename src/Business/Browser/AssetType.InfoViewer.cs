using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>What the info viewer reads of an asset type.</summary>
  public partial interface IAssetType
  {
    /// <summary>The class of the component the viewer shows assets of the type with.</summary>
    string ViewerMoniker { get; }
    /// <summary>The property by which assets of the child types refer to an asset of this type.</summary>
    string KeyProperty { get; }
    /// <summary>The attributes (Install, Usage, UsageArea, ...) the type has.</summary>
    IEnumerable<IAssetTypeAttribute> Attributes { get; }
  }

  public partial interface IAssetTypeConfiguration
  {
    AssetTypeChildren AssetTypeChildren { get; }
  }

  public partial class AssetType
  {
    public string ViewerMoniker { get { return Converter.CastToString(GetValue("ViewerMoniker")); } }
    public string KeyProperty { get { return Converter.CastToString(GetValue("KeyProperty")); } }

    public IEnumerable<IAssetTypeAttribute> Attributes
    {
      get
      {
        return Converter.CastToString(GetValue("Attributes")).Split(',')
          .Select(a => a.Trim()).Where(a => a.Length > 0)
          .Select(a => (IAssetTypeAttribute) new AssetTypeAttribute(a)).ToList();
      }
    }

    partial class Configuration
    {
      internal AssetType Owner { get; set; }

      public AssetTypeChildren AssetTypeChildren
      {
        get { return new AssetTypeChildren(Owner == null ? new List<IAssetType>() : Owner.GetChildren().Cast<IAssetType>().ToList()); }
      }
    }
  }

  /// <summary>The types whose assets hang under an asset of a type.</summary>
  public class AssetTypeChildren
  {
    public AssetTypeChildren(IEnumerable<IAssetType> children)
    {
      AssetChildren = children;
    }

    public IEnumerable<IAssetType> AssetChildren { get; private set; }
  }

  /// <summary>An attribute an asset type has.</summary>
  public interface IAssetTypeAttribute
  {
    IAssetAttribute Attribute { get; }
  }

  public interface IAssetAttribute
  {
    IComponentCode AttributeType { get; }
  }

  public class AssetTypeAttribute : IAssetTypeAttribute, IAssetAttribute
  {
    string m_Type;

    public AssetTypeAttribute(string type)
    {
      m_Type = type;
    }

    public IAssetAttribute Attribute { get { return this; } }

    public IComponentCode AttributeType
    {
      get { return new ComponentCode("AttributeType", () => m_Type, v => m_Type = Converter.CastToString(v)); }
    }
  }

  public static partial class BaseClassUtil
  {
    /// <summary>Equipment types (fleet and plant equipment, vehicles) are those of the Equipment class.</summary>
    public static bool IsAssetEquipmentType(int assetType)
    {
      StoreRow row = DataStore.Find("AssetType", "AssetType", assetType);
      return row != null && string.Equals(Converter.CastToString(DataStore.Get(row, "Class")), "Equipment", StringComparison.OrdinalIgnoreCase);
    }
  }
}
