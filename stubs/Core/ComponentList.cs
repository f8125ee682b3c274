// Stand-in for the web platform's component list (Welririx.Core.Business): the components an
// applet works with, by id.
using System;
using System.Collections.Generic;
using Welririx.Core;

namespace Welririx.Core.Business
{
  /// <summary>The components of an applet, by id.</summary>
  public partial class ComponentList
  {
    readonly Dictionary<string, IComponent> m_Items = new Dictionary<string, IComponent>();
    readonly Func<string, IComponent> m_Create;

    public ComponentList(Func<string, IComponent> create) { m_Create = create; }

    /// <summary>Creates the component of the moniker and registers it under the id.</summary>
    public void Add(string moniker, string id) { Add(m_Create(moniker), id); }

    public int Count { get { return m_Items.Count; } }
    public void Add(IComponent component, string id) { m_Items[id] = component; }
    public void Add(string id, IComponent component) { Add(component, id); }
    public Result Clear()
    {
      m_Items.Clear();
      return Result.Success;
    }

    public IComponent GetByID(string id)
    {
      IComponent c;
      return id != null && m_Items.TryGetValue(id, out c) ? c : null;
    }
  }
}
