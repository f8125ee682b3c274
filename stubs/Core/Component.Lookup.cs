// Stand-in for the platform's business component base (Welririx.Core.Business), for the asset
// lookup: a component's short name, as lookups build common ids from it ("WaterHydrant.Asset.ID"),
// and a collection's record limits and its load by select, where and order-by lists.
using System.Collections.Generic;
using System.Linq;
using Welririx.Core.Data;

namespace Welririx.Core.Business
{
  public partial interface IComponent
  {
    /// <summary>The component's short name: its class name.</summary>
    string PrettyName { get; }
  }

  public partial interface IComponentCollection
  {
    /// <summary>The most records the collection holds after a load; 0 for no limit.</summary>
    int MaxCollectionRecords { get; set; }
    /// <summary>The most records a paged load reads; 0 for no limit.</summary>
    int MaxRecords { get; set; }
    /// <summary>Lets the next loads read MaxRecords records at most.</summary>
    void EnableAutoPage();
    void DisableAutoPage();
    /// <summary>Loads the records that meet the where list, in the order-by list's order.</summary>
    Result Load(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderBy, bool distinct, bool keysOnly);
  }

  public abstract partial class ComponentBase
  {
    public virtual string PrettyName { get { return GetType().Name; } }
  }

  public abstract partial class DataComponentCollection<T>
  {
    bool m_AutoPage;

    public int MaxCollectionRecords { get; set; }
    public int MaxRecords { get; set; }
    public void EnableAutoPage() { m_AutoPage = true; }
    public void DisableAutoPage() { m_AutoPage = false; }

    public Result Load(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderBy, bool distinct, bool keysOnly)
    {
      var probe = new T();
      IEnumerable<StoreRow> rows = Data.Query.Select(probe.TableName, where ?? new DBOperativeCollection(), orderBy ?? new DBOperativeCollection());
      if (m_AutoPage && MaxRecords > 0)
        rows = rows.Take(MaxRecords);
      if (MaxCollectionRecords > 0)
        rows = rows.Take(MaxCollectionRecords);
      List<StoreRow> list = rows.ToList();
      LoadRows(list);
      return list.Count == 0 ? Result.NoDataFound : Result.Success;
    }
  }
}
