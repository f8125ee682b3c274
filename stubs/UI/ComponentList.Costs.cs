// Stand-in for the platform's applet component list (Welririx.Core.Business.ComponentList), for the
// inspection update viewer: registering a value read from a component's property (a component),
// and reading a component back as the type the caller wants.
using Welririx.Core.Business;

namespace Welririx.Core.Business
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
  }
}
