// Stand-in for the platform's applet component list (Welririx.UI.Web): walking the components
// with their ids, as dictionary entries (Key = id, Value = component).
using System.Collections;
using System.Collections.Generic;

namespace Welririx.Core.Business
{
  public partial class ComponentList : IEnumerable
  {
    public IEnumerator GetEnumerator()
    {
      foreach (KeyValuePair<string, Core.Business.IComponent> item in m_Items)
        yield return new DictionaryEntry(item.Key, item.Value);
    }
  }
}
