// Stand-in for the platform's business component base (Welririx.Core.Business), for the asset info
// viewer: when a record was last changed, the order a collection loads in, the component's child
// components (an agency page extension's record hangs off the component it extends), its data
// miners, and the result codes of a save.
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core.Data;

namespace Welririx.Core.Business
{
  public partial interface IComponent
  {
    /// <summary>When the component's record was last stored.</summary>
    DateTime LastModifiedDateTime { get; }
    /// <summary>Runs the data miners set up for the event (e.g. GIS look-ups that fill fields).</summary>
    Result ProcessesDataMiners(string eventName, string minerType);
  }

  public partial interface IComponentCollection
  {
    /// <summary>The order of the next load: pairs of property name and OrderByDirection.</summary>
    Result SetOrderBy(object[] orderBy);
  }

  public abstract partial class ComponentBase
  {
    public virtual DateTime LastModifiedDateTime { get { return DateTime.MinValue; } }

    /// <summary>
    /// The data miners of the event are rows of DataMiner (EventName, MinerType, Property, Value):
    /// each sets its value into the component's property.
    /// </summary>
    public Result ProcessesDataMiners(string eventName, string minerType)
    {
      if (!DataStore.HasTable("DataMiner"))
        return Result.Success;
      foreach (StoreRow row in DataStore.Table("DataMiner").Where(r =>
        string.Equals(Converter.CastToString(DataStore.Get(r, "EventName")), eventName, StringComparison.OrdinalIgnoreCase)
        && string.Equals(Converter.CastToString(DataStore.Get(r, "MinerType")), minerType, StringComparison.OrdinalIgnoreCase)).ToList())
      {
        Result r = SetProperty(Converter.CastToString(DataStore.Get(row, "Property")), DataStore.Get(row, "Value"));
        if (!r.IsSuccess)
          return r;
      }
      return Result.Success;
    }
  }

  public abstract partial class DataComponent
  {
    public override DateTime LastModifiedDateTime
    {
      get
      {
        object v = GetValue("LastModifiedDateTime");
        return v == null || v is DBNull ? DateTime.MinValue : (DateTime) Converter.ConvertToType(v, typeof(DateTime));
      }
    }
  }

  public abstract partial class DataComponentCollection<T>
  {
    List<KeyValuePair<string, OrderByDirection>> m_OrderBy = new List<KeyValuePair<string, OrderByDirection>>();

    public Result SetOrderBy(object[] orderBy)
    {
      m_OrderBy.Clear();
      for (int i = 0; orderBy != null && i < orderBy.Length; i++)
      {
        string property = Converter.CastToString(orderBy[i]);
        OrderByDirection direction = OrderByDirection.Ascending;
        if (i + 1 < orderBy.Length && orderBy[i + 1] is OrderByDirection)
          direction = (OrderByDirection) orderBy[++i];
        m_OrderBy.Add(new KeyValuePair<string, OrderByDirection>(property, direction));
      }
      return Result.Success;
    }

    /// <summary>Sorts the loaded items in the order SetOrderBy gave.</summary>
    protected void SortItems()
    {
      if (m_OrderBy.Count == 0)
        return;
      IOrderedEnumerable<T> sorted = null;
      foreach (var o in m_OrderBy)
      {
        string property = o.Key;
        Func<T, object> key = item => item.GetProperty(property);
        if (sorted == null)
          sorted = o.Value == OrderByDirection.Descending ? Items.OrderByDescending(key, Comparer<object>.Default) : Items.OrderBy(key, Comparer<object>.Default);
        else
          sorted = o.Value == OrderByDirection.Descending ? sorted.ThenByDescending(key, Comparer<object>.Default) : sorted.ThenBy(key, Comparer<object>.Default);
      }
      List<T> list = sorted.ToList();
      Items.Clear();
      Items.AddRange(list);
    }
  }
}

namespace Welririx.AssetManagement
{
  public abstract partial class Component
  {
    /// <summary>The result codes of a component's save.</summary>
    public enum ComponentCodes
    {
      /// <summary>The record was changed by someone else since it was loaded.</summary>
      ConcurrencyViolation = 30100
    }

    ComponentChildren m_Children;

    /// <summary>The child components hung off this one, by id.</summary>
    public ComponentChildren Children { get { return m_Children ?? (m_Children = new ComponentChildren()); } }
  }

  /// <summary>Child components by id.</summary>
  public class ComponentChildren
  {
    readonly Dictionary<string, Welririx.Core.Business.IComponent> m_Items = new Dictionary<string, Welririx.Core.Business.IComponent>();

    public int Count { get { return m_Items.Count; } }

    public void Add(Welririx.Core.Business.IComponent child, string id) { m_Items[id] = child; }

    public Welririx.Core.Business.IComponent GetByID(string id)
    {
      Welririx.Core.Business.IComponent c;
      return id != null && m_Items.TryGetValue(id, out c) ? c : null;
    }

    public Welririx.Core.Result RemoveByID(string id)
    {
      return id != null && m_Items.Remove(id) ? Welririx.Core.Result.Success : Welririx.Core.Result.NoDataFound;
    }
  }
}
