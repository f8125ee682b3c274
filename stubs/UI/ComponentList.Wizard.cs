// Stand-in for the platform's applet component list (Welririx.UI.Web.ComponentList), for the
// asset wizard and life-history lists: a component looked up with its type, and adding one with
// its id first.
using Welririx.Core.Business;

namespace Welririx.UI.Web
{
  public partial class ComponentList
  {
    /// <summary>The component registered under the id, as T; null when there is none or it is no T.</summary>
    public T GetById<T>(string id) where T : class
    {
      return GetByID(id) as T;
    }

    /// <summary>Registers the component under the id.</summary>
    public void Add(string id, IComponent component)
    {
      Add(component, id);
    }
  }
}
