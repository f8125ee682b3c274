/*
 * Describes the extra pages of the asset info viewer as DataComponent rows, not asset details, so
 * they hang off an asset type rather than an asset. Dates are read through DateOf, so a missing
 * value turns into NullDefault.DateTimeDefault instead of failing a cast. ClassName reads as an
 * empty string when unset. The collection loads either every row or the rows picked by a list of
 * operatives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// An extra page the info viewer shows as a tab for assets of a type (type 1: every asset), in
  /// its display order, between its effective and expire dates, when its event handler (if any)
  /// answers true.
  /// </summary>
  public interface IAssetDetailPage : IComponent
  {
    int DetailPageKey { get; set; }
    IAssetType AssetType { get; }
    string ClassName { get; set; }
    string Title { get; set; }
    int DisplayOrder { get; set; }
    DateTime EffectiveDate { get; set; }
    DateTime ExpireDate { get; set; }
    IEventHandler EventHandler { get; }
  }

  public interface IAssetDetailPageCollection : IComponentCollection
  {
    Result Load(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderBy);
  }

  public class AssetDetailPage : DataComponent, IAssetDetailPage
  {
    public AssetDetailPage() : base("AssetDetailPage", "DetailPageKey")
    {
    }

    public int DetailPageKey { get { return KeyValue; } set { KeyValue = value; } }
    public IAssetType AssetType { get { return Ref<AssetType>("AssetType"); } }
    public string ClassName { get { return Get<string>("ClassName") ?? ""; } set { SetValue("ClassName", value); } }
    public string Title { get { return Get<string>("Title"); } set { SetValue("Title", value); } }
    public int DisplayOrder { get { return Get<int>("DisplayOrder"); } set { SetValue("DisplayOrder", value); } }
    public DateTime EffectiveDate { get { return DateOf("EffectiveDate"); } set { SetValue("EffectiveDate", value); } }
    public DateTime ExpireDate { get { return DateOf("ExpireDate"); } set { SetValue("ExpireDate", value); } }
    public IEventHandler EventHandler { get { return Ref<EventHandlerComponent>("EventHandler"); } }

    /// <summary>
    /// Null and DBNull both map to NullDefault.DateTimeDefault; any other value goes through
    /// Converter.ConvertToType before the cast.
    /// </summary>
    DateTime DateOf(string column)
    {
      object v = GetValue(column);
      return v == null || v is DBNull ? NullDefault.DateTimeDefault : (DateTime) Converter.ConvertToType(v, typeof(DateTime));
    }
  }

  public class AssetDetailPageCollection : DataComponentCollection<AssetDetailPage>, IAssetDetailPageCollection
  {
    public override Result Load()
    {
      // The filter accepts every row, so this loads all pages of all asset types.
      return LoadWhere(row => true);
    }

    /// <summary>The pages the where operatives select, in the order-by order.</summary>
    public Result Load(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderBy)
    {
      // The where operatives go in first and the order-by ones after them, in one list. A null
      // list adds nothing, so if both are null the load runs with no operatives.
      var operatives = new DBOperativeCollection();
      if (where != null)
        foreach (var op in where)
          operatives.Add(op);
      if (orderBy != null)
        foreach (var op in orderBy)
          operatives.Add(op);
      return Load(operatives);
    }
  }
}
