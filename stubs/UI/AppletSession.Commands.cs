// Stand-in for the web platform's applet host (Welririx.UI.Web), for what the browser lets the user
// do: a command runs only when the open window offers it, as a visible, enabled control of its page
// that fires it (a button's command, a grid's or a shown column's rule) or an entry of a menu the
// applet built (MenuCommand.ServerRule; a tree node's only while that node is selected), with the
// argument the control or entry carries (ServerRuleParameter), if any, and a grid's row change rule
// with a key of one of its rows; the user types only into visible, enabled controls (as their view
// or the applet's SetControlAttribute left them), selects in a tree only a node it holds and in a
// drop-down only an item it lists.
using System.Linq;
using System.Reflection;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  public partial class AppletSession
  {
    /// <summary>
    /// True when a visible, enabled control of the window's page, or a menu entry of one (of a tree,
    /// the selected node's), fires the command with the arguments.
    /// </summary>
    static bool Offers(VisualApplet window, string method, object[] args)
    {
      if (window.Page == null) return false;
      foreach (System.Web.UI.Control c in Controls.Page.Walk(window.Page).Where(Usable))
      {
        foreach (PropertyInfo p in c.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0))
        {
          if (p.PropertyType == typeof(string) && IsRule(p.Name) && p.CanRead && RowEventOffered(c, p.Name)
            && (string) p.GetValue(c, null) == method && Carries(c, args) && CarriesRowKey(c, p.Name, args))
            return true;
          var menu = p.PropertyType == typeof(MenuCommandCollection) ? (MenuCommandCollection) p.GetValue(c, null) : null;
          if (menu != null && menu.Any(m => m.ServerRule == method && Carries(m, args)))
            return true;
        }
        // A view's rule attributes the control has no property for (a tree's selection rule),
        // and the menus of a tree's nodes.
        var web = c as System.Web.UI.WebControls.WebControl;
        if (web != null && web.Attributes.Keys.Cast<string>().Any(k => IsRule(k) && web.Attributes[k] == method))
          return true;
        var tree = c as Tree;
        TreeNodeWeb node = tree == null || tree.State.ActionNodeId == null ? null : tree.FindNode(tree.State.ActionNodeId);
        if (node != null && node.ContextMenu.Any(m => m.ServerRule == method && Carries(m, args)))
          return true;
      }
      return false;
    }

    /// <summary>False for a grid's row add, change or delete rule while the grid's CanAdd, CanEdit or CanDelete is off.</summary>
    static bool RowEventOffered(object control, string rule)
    {
      var grid = control as Controls.Grid;
      return grid == null || (rule == "OnRowAddRuleId" ? grid.CanAdd : rule == "OnRowChangeRuleId" ? grid.CanEdit
        : rule != "OnRowDeleteRuleId" || grid.CanDelete);
    }

    /// <summary>False when a grid's row change rule is called with one argument that is no key of the grid's rows: a row's change carries its own key.</summary>
    static bool CarriesRowKey(object control, string rule, object[] args)
    {
      var grid = control as Controls.Grid;
      var invariant = System.Globalization.CultureInfo.InvariantCulture;
      return grid == null || rule != "OnRowChangeRuleId" || args.Length != 1
        || grid.State.Rows.Any(r => r.Key != null && System.Convert.ToString(r.Key, invariant) == System.Convert.ToString(args[0], invariant));
    }

    static bool IsRule(string name)
    {
      return name == "Command" || name == "Method" || name.EndsWith("Rule") || name.EndsWith("RuleId");
    }

    /// <summary>
    /// True when the control or menu entry carries no argument for its command (ServerRuleParameter),
    /// or the call's one argument is the one it carries.
    /// </summary>
    static bool Carries(object source, object[] args)
    {
      PropertyInfo p = source.GetType().GetProperty("ServerRuleParameter");
      string argument = p == null ? null : (string) p.GetValue(source, null);
      return argument == null
        || (args.Length == 1 && System.Convert.ToString(args[0], System.Globalization.CultureInfo.InvariantCulture) == argument);
    }

    /// <summary>True unless the control is a tree or a drop-down and the value names no node or item it holds.</summary>
    static bool Holds(ValueControl control, object value)
    {
      var tree = control as Tree;
      var list = control as DropDownBox;
      if (list != null) return value == null || list.Items.FindByValue(Converter.CastToString(value)) != null;
      return tree == null || value == null || value is TreeSelectionState || tree.FindNode(value.ToString()) != null;
    }

    /// <summary>True when the control and all that hold it are visible, enabled and not read-only.</summary>
    static bool Usable(System.Web.UI.Control control)
    {
      for (System.Web.UI.Control c = control; c != null; c = c.Parent)
      {
        var web = c as System.Web.UI.WebControls.WebControl;
        var column = c as GridColumn;
        var box = c as System.Web.UI.WebControls.TextBox;
        if (!c.Visible || (web != null && !web.Enabled) || (column != null && column.HideAlways) || (box != null && box.ReadOnly))
          return false;
      }
      return true;
    }
  }
}
