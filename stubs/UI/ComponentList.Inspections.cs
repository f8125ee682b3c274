// Stand-in for the platform's applet component list (Welririx.UI.Web): adding a component by its
// class name. The list does not know its applet, so the component gets no user here.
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
