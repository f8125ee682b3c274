// Stand-in for the platform's applet component list (Welririx.UI.Web.ComponentList), for the
// inspection update viewer: registering a value read from a component's property (a component),
// and reading a component back as the type the caller wants.
using Welririx.Core.Business;

namespace Welririx.UI.Web
{
  public partial class ComponentList
  {
    /// <summary>Registers the value under the id when it is a component; anything else is not kept.</summary>
    public void Add(object component, string id)
    {
      var c = component as IComponent;
      if (c != null)
        Add(c, id);
    }

    /// <summary>The component of the id as T; null when there is none or it is not a T.</summary>
    public T GetById<T>(string id) where T : class
    {
      return GetByID(id) as T;
    }
  }
}
