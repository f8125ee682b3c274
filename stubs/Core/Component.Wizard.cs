// Stand-in for the platform's business component base (Welririx.Core.Business), for the asset
// wizard: copying a component with or without its key, whether a component reads its row by
// itself when its key is set, and the batch flags that tell a batch save to leave it out.
using System;

namespace Welririx.Core.Business
{
  /// <summary>How a batch save treats a component.</summary>
  [Flags]
  public enum ComponentBatchFlags
  {
    None = 0,
    /// <summary>The batch save leaves the component out (it is not dirty for the batch).</summary>
    Ignore = 1
  }

  public partial interface IComponent
  {
    /// <summary>Whether the component reads its row from the store by itself once its key is set.</summary>
    bool AutoLoad { get; set; }
    ComponentBatchFlags BatchFlags { get; set; }
    /// <summary>Copies the values of another component of the same kind; its key only when copyKey.</summary>
    Result CopyFrom(object source, bool copyKey);
  }

  public abstract partial class ComponentBase
  {
    bool m_AutoLoad = true;

    public bool AutoLoad
    {
      get { return m_AutoLoad; }
      set { m_AutoLoad = value; }
    }

    public ComponentBatchFlags BatchFlags { get; set; }

    public Result CopyFrom(object source, bool copyKey)
    {
      return CopyFrom(source, copyKey, false);
    }
  }
}
