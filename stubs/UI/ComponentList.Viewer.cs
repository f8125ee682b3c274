// Stand-in for the web platform's applet component list, for the asset info viewer: a component
// by id, typed.
namespace Welririx.UI.Web
{
  public partial class ComponentList
  {
    /// <summary>The component registered under the id, as the type asked for; null when there is none.</summary>
    public T GetById<T>(string id) where T : class
    {
      return GetByID(id) as T;
    }
  }
}
