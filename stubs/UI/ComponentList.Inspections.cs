// Stand-in for the platform's child applets and component list (Welririx.UI.Web,
// Welririx.Core.Business): a popup's default select rule; a component of the list as the type
// the caller works with.
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  public partial class ChildVisualApplet
  {
    /// <summary>What a popup does when a row is picked (double click, OK); nothing by default.</summary>
    public virtual Core.Result DefaultSelectRule()
    {
      return Core.Result.Success;
    }
  }
}

namespace Welririx.Core.Business
{
  // For inspection creation and bulk update: a component of the list in the type the caller
  // works with.
  public partial class ComponentList
  {
    /// <summary>The component of the id as T; null when there is none or it is not a T.</summary>
    public T GetById<T>(string id) where T : class
    {
      return GetByID(id) as T;
    }
  }
}
