// Stand-in for the web platform's applet host (Welririx.UI.Web), for what the browser lets the user
// do: a command runs only when the open window offers it, as a visible, enabled control of its page
// that fires it (a button's command, a grid's or a column's rule) or an entry of a menu the applet
// built (MenuCommand.ServerRule); the user types only into visible, enabled controls.
using System.Linq;
using System.Reflection;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  public partial class AppletSession
  {
    /// <summary>True when a visible, enabled control of the window's page, or a menu entry of one, fires the command.</summary>
    static bool Offers(VisualApplet window, string method)
    {
      if (window.Page == null) return false;
      foreach (System.Web.UI.Control c in Controls.Page.Walk(window.Page).Where(Usable))
      {
        foreach (PropertyInfo p in c.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0))
        {
          if (p.PropertyType == typeof(string) && IsRule(p.Name) && p.CanRead
            && (string) p.GetValue(c, null) == method)
            return true;
          var menu = p.PropertyType == typeof(MenuCommandCollection) ? (MenuCommandCollection) p.GetValue(c, null) : null;
          if (menu != null && menu.Any(m => m.ServerRule == method))
            return true;
        }
        // A view's rule attributes the control has no property for (a tree's selection rule),
        // and the menus of a tree's nodes.
        var web = c as System.Web.UI.WebControls.WebControl;
        if (web != null && web.Attributes.Keys.Cast<string>().Any(k => IsRule(k) && web.Attributes[k] == method))
          return true;
        var tree = c as Tree;
        if (tree != null && tree.Roots.Any(n => InMenu(n, method)))
          return true;
      }
      return false;
    }

    static bool IsRule(string name)
    {
      return name == "Command" || name == "Method" || name.EndsWith("Rule") || name.EndsWith("RuleId");
    }

    static bool InMenu(TreeNodeWeb node, string method)
    {
      return node.ContextMenu.Any(m => m.ServerRule == method) || node.Children.Any(n => InMenu(n, method));
    }

    /// <summary>True when the control and all that hold it are visible and enabled.</summary>
    static bool Usable(System.Web.UI.Control control)
    {
      for (System.Web.UI.Control c = control; c != null; c = c.Parent)
      {
        var web = c as System.Web.UI.WebControls.WebControl;
        if (!c.Visible || (web != null && !web.Enabled))
          return false;
      }
      return true;
    }
  }
}
