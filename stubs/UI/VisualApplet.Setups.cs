// Stand-in for the platform's applet classes (Welririx.UI.Web): local strings with arguments,
// typed state values and controls, components created by interface type or added by moniker, and
// closing a window with a flag before the values handed to the parent; the rows the user deleted
// from a grid bound to a collection; the end of a grid's rearrange dialog; the request's page.
using System;
using System.Collections;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  public abstract partial class VisualApplet
  {
    /// <summary>Reads the local string by key and puts the arguments into its {0}, {1}, ... places.</summary>
    public Result LoadLocalString(ref string text, string key, string[] args)
    {
      Result result = LoadLocalString(ref text, key);
      if (args != null && args.Length > 0)
        text = string.Format(text, args);
      return result;
    }

    /// <summary>The file extension of the site's pages.</summary>
    protected const string ASPXExtension = ".aspx";

    public T FindControl<T>(string id) where T : class
    {
      return FindControl(id) as T;
    }

    /// <summary>
    /// Closes this applet's window; the flag tells whether the window ended with OK, and the
    /// values after it go to the parent's callback.
    /// </summary>
    public Result CloseModalView(bool ok, params object[] values)
    {
      return CloseModalView(values ?? new object[0]);
    }
  
    /// <summary>
    /// Takes the items whose keys the user deleted from the grid out of the collection the grid is
    /// bound to (they were not stored yet, or are stored by the owner's save), then reloads the grid.
    /// </summary>
    public Result HandleDeleteGridRowsEvent(GridState grid)
    {
      if (grid == null)
        return new Result(this, 1, ResultSeverity.Error, "No grid state.");
      Controls.Grid g = grid.Grid;
      IEnumerable items = g == null || g.Source == null ? null : g.Source();
      var remover = items as IItemListRemover;
      if (remover == null || string.IsNullOrEmpty(g.KeyField))
        return new Result(this, 1, ResultSeverity.Error, "Grid " + grid.ID + " is bound to no collection.");
      var keys = grid.DeletedKeys.Select(k => Converter.CastToString(k)).ToList();
      foreach (object item in items.Cast<object>().ToList())
      {
        if (keys.Contains(Converter.CastToString(Binding.GetPath(item, g.KeyField))))
          remover.RemoveFromList(item);
      }
      grid.AcceptEdits();
      return grid.Refresh(false);
    }

  }

  public partial class VisualContext
  {
    /// <summary>The page the request came from (the applet host sets it when it loads the view).</summary>
    public Page Page
    {
      get { return ViewPage; }
      internal set { ViewPage = value; }
    }
  }
}
