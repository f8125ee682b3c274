// Stand-in for the platform's component list (Welririx.UI.Web.ComponentList), for the asset
// controls: all components of an applet, to empty them.
using System.Collections.Generic;
using Welririx.Core.Business;

namespace Welririx.Core.Business
{
  public partial class ComponentList
  {
    internal IEnumerable<IComponent> All { get { return m_Items.Values; } }
  }
}
