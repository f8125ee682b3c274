// Stand-in for the platform's event handlers (Welririx.Core): a loaded handler list as a list and
// its handlers by position.
using System.Collections;
using Welririx.Core.Business;

namespace Welririx.Core
{
  public partial interface IEventHandlerCollection
  {
    /// <summary>The handlers loaded, in their order.</summary>
    IList List { get; }
    new IEventHandler this[int index] { get; }
  }

  public partial class EventHandlerCollection
  {
    public IList List { get { return Items; } }
    IEventHandler IEventHandlerCollection.this[int index] { get { return Items[index]; } }
  }
}
