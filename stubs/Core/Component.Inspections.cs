// Stand-in for the platform's business component base (Welririx.Core.Business), for the
// inspection screens: whether a component holds a stored record, and storing every item of a
// collection at once.
using System.Linq;
using Welririx.Core.Data;

namespace Welririx.Core.Business
{
  public partial interface IComponent
  {
    /// <summary>True when the component holds a record that is in the store.</summary>
    bool IsLoaded { get; }
  }

  public partial interface IComponentCollection
  {
    /// <summary>Stores each item over its row; stops at the first that fails.</summary>
    Result UpdateAll(params object[] args);
  }

  public abstract partial class ComponentBase
  {
    public virtual bool IsLoaded { get { return false; } }
  }

  public abstract partial class DataComponent
  {
    public override bool IsLoaded
    {
      get { return KeyValue > 0 && DataStore.Find(m_Table, m_KeyField, KeyValue) != null; }
    }
  }

  public abstract partial class DataComponentCollection<T>
  {
    public override bool IsLoaded { get { return Items.Any(i => i.IsLoaded); } }

    public Result UpdateAll(params object[] args)
    {
      Result result = Result.Success;
      foreach (T item in Items)
      {
        result += item.Update();
        if (!result.IsSuccess) break;
      }
      return result;
    }
  }
}
