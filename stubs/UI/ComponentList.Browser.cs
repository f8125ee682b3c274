// Stand-in for the platform's component list of an applet, for the asset browser: a component
// added by its class name.
namespace Welririx.UI.Web
{
  public partial class ComponentList
  {
    /// <summary>Creates the component of the class name and adds it under the id.</summary>
    public void Add(string moniker, string id)
    {
      System.Type t = Welririx.UI.Web.Controls.ViewLoader.FindType(moniker);
      if (t == null)
        throw new System.TypeLoadException("No component " + moniker);
      Add((Welririx.Core.Business.IComponent) System.Activator.CreateInstance(t), id);
    }
  }
}
