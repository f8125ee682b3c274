using System;
using System.Collections.Generic;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// An asset of any type; its warranties and other detail records hang off its key.
  /// </summary>
  /// <summary>
  /// What every kind of asset has.
  /// </summary>
  public partial interface IAssetBase : IComponent
  {
    int AssetKey { get; set; }
    Result LoadByKey();
  }

  public partial interface IAsset : IAssetBase
  {
  }

  public partial class Asset : DataComponent, IAsset
  {
    private readonly Dictionary<System.Type, IAssetDetails> m_Details = new Dictionary<System.Type, IAssetDetails>();

    public Asset() : base("Asset", "AssetKey")
    {
    }

    public int AssetKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    /// <summary>
    /// The detail records of one kind stored for the asset, loaded when first asked for after a
    /// key change.
    /// </summary>
    private T Details<T>() where T : class, IAssetDetails, new()
    {
      IAssetDetails details;
      if (!m_Details.TryGetValue(typeof(T), out details) || details.Asset != AssetKey)
      {
        details = new T();
        details.CurrentUser = CurrentUser;
        details.Asset = AssetKey;
        details.Load();
        m_Details[typeof(T)] = details;
      }
      return (T) details;
    }

    protected override void OnLoaded()
    {
      m_Details.Clear();
    }

    /// <summary>
    /// Stores the asset as a new one, with the detail records added to its lists before (as the
    /// create wizard's windows add them).
    /// </summary>
    public override Result Add()
    {
      Result result = Insert();
      foreach (IAssetDetails details in m_Details.Values)
      {
        details.Asset = AssetKey;
        foreach (IComponent item in details)
        {
          if (!result.IsSuccess)
            return result;
          result += item.SetProperty("Asset.AssetKey", AssetKey);
          result += item.Add();
        }
      }
      return result;
    }
  }

  /// <summary>
  /// A record that belongs to one asset (a warranty, a contact, a tire, ...), kept with the asset's
  /// key in its Asset column.
  /// </summary>
  public abstract class AssetDetail : DataComponent
  {
    protected AssetDetail(string table, string keyField) : base(table, keyField)
    {
    }

    public IAsset Asset
    {
      get { return Ref<Asset>("Asset"); }
    }

    /// <summary>
    /// A code kept in a column, described by the code table of the same name unless another is given.
    /// </summary>
    protected IComponentCode Code(string column, string codeTable = null)
    {
      return new ComponentCode(codeTable ?? column, () => GetValue(column), v => SetValue(column, v));
    }
  }

  /// <summary>
  /// The records of one kind that belong to an asset, such as its warranties or contacts.
  /// </summary>
  public interface IAssetDetails : IComponentCollection
  {
    /// <summary>The key of the asset whose records the collection loads.</summary>
    int Asset { get; set; }
  }

  public abstract class AssetDetailCollection<T> : DataComponentCollection<T>, IAssetDetails where T : DataComponent, new()
  {
    public int Asset { get; set; }

    public override Result Load()
    {
      int asset = Asset;
      return LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "Asset")) == asset);
    }

    /// <summary>
    /// Adds the record to the list only; it is stored when its owner saves.
    /// </summary>
    protected Result AddItem(T item)
    {
      Items.Add(item);
      return Result.Success;
    }

    /// <summary>
    /// Takes the record out of the list only; the owner's save decides what is stored.
    /// </summary>
    public Result Remove(IComponent item)
    {
      return Items.Remove((T) item) ? Result.Success : Result.NoDataFound;
    }
  }
}
