// Stand-in for the platform's applet component list (Welririx.UI.Web.ComponentList): a component
// of the list taken by id as the type the caller expects.
using Welririx.Core.Business;

namespace Welririx.UI.Web
{
  public partial class ComponentList
  {
    /// <summary>The component of the id as T; null when there is none or it is of another kind.</summary>
    public T GetById<T>(string id) where T : class
    {
      return GetByID(id) as T;
    }
  }
}
