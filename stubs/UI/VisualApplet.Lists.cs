// Stand-in for the platform's applet class (Welririx.UI.Web), for drop-down lists: a list whose
// view names a component collection (ListBind) offers its items, each item's text and value read
// from the properties the view names (ListTextField, ListValueField).
using System.Collections;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  public partial class VisualApplet
  {
    /// <summary>Fills the page's lists bound to a collection with the collection's items.</summary>
    internal void FillLists()
    {
      foreach (DropDownBox list in Controls.Page.Walk(Page).OfType<DropDownBox>().Where(d => !string.IsNullOrEmpty(d.ListBind)))
      {
        IEnumerable items = GetComponentProperty(list.ListBind) as IEnumerable;
        if (items == null)
          continue;
        list.Items.Clear();
        foreach (object item in items)
          list.Items.Add(new DropDownItem(Converter.CastToString(PropertyPath.Get(item, list.ListTextField)),
            Converter.CastToString(PropertyPath.Get(item, list.ListValueField))));
      }
    }
  }
}

namespace Welririx.UI.Web.Controls
{
  public partial class DropDownBox
  {
    /// <summary>The component collection whose items the list offers.</summary>
    public string ListBind { get; set; }
    /// <summary>The property of an item that the list shows.</summary>
    public string ListTextField { get; set; }
    /// <summary>The property of an item that is its value.</summary>
    public string ListValueField { get; set; }
  }
}
