// Stand-in for the platform's applet classes (Welririx.UI.Web): local strings with arguments,
// typed state values and controls, components created by interface type or added by moniker, and
// closing a window with a flag before the values handed to the parent; the rows the user deleted
// from a grid bound to a collection; the end of a grid's rearrange dialog; the request's page;
// the search of a common id's values without a title; the rows a user added to or changed in a
// grid bound to a collection, written into its items; a window tab's title.
using System;
using System.Collections;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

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

    /// <summary>Closes this applet's window as CloseModalView(ok, values) does.</summary>
    public Result CloseView(bool ok, params object[] values) { return CloseModalView(ok, values); }
  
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

  public abstract partial class VisualApplet
  {
    /// <summary>The search of a common id's values, with no title of its own.</summary>
    public Result OpenGenericSearchWindow(EventDelegate callback, bool modal, bool singleSelect, string moniker, string commonId)
    {
      return OpenGenericSearchWindow(callback, modal, singleSelect, moniker, commonId, null);
    }

  }

  public partial class ChildVisualApplet
  {
    /// <summary>The title of the applet's window tab.</summary>
    public string ViewTabTitle { get; private set; }

    public Result SetViewTabTitle(string title)
    {
      ViewTabTitle = title;
      Session.Send("tab title \"" + title + "\"");
      return Result.Success;
    }

    /// <summary>
    /// Puts the rows the user added into the collection the grid is bound to: a new item for each,
    /// its properties set from the cells by their bind paths. bContinue tells that rows were bound.
    /// </summary>
    protected virtual Result BindAddedGridRows(GridState grid, out bool bContinue)
    {
      bContinue = false;
      var items = grid == null ? null : grid.DataSource as IItemListAdder;
      if (items == null)
        return new Result(this, 1, ResultSeverity.Error, "The grid is bound to no collection.");
      Result result = Result.Success;
      foreach (GridState.GridRow row in grid.AddedRows)
      {
        IComponent item = items.NewListItem();
        item.CurrentUser = CurrentUser;
        result += GridItems.WriteCells(item, row);
        if (result.HasFailed) return result;
        items.AddToList(item);
        bContinue = true;
      }
      grid.AcceptEdits();
      return result;
    }

    /// <summary>Writes the cells of the changed rows into the items (by key) of the bound collection, unsaved.</summary>
    protected virtual Result BindUpdatedGridRows(GridState grid, out bool bContinue)
    {
      bContinue = false;
      if (grid == null)
        return new Result(this, 1, ResultSeverity.Error, "No grid state.");
      Result result = Result.Success;
      foreach (GridState.GridRow row in grid.UpdatedRows)
      {
        object item = GridItems.ItemOf(grid, row);
        if (item == null)
          return new Result(this, 1, ResultSeverity.Error, "Grid " + grid.ID + " has no item for row " + row.Code + ".");
        result += GridItems.WriteCells(item, row);
        if (result.HasFailed) return result;
        bContinue = true;
      }
      grid.AcceptEdits();
      return result;
    }
  }

  /// <summary>The items behind a grid's rows and writing a row's cells into one.</summary>
  internal static class GridItems
  {
    public static object ItemOf(GridState grid, GridState.GridRow row)
    {
      if (row.Item != null && !(row.Item is System.Data.DataRow)) return row.Item;
      Controls.Grid g = grid.Grid;
      var items = grid.DataSource as IEnumerable;
      if (items == null || g == null || string.IsNullOrEmpty(g.KeyField) || row.Key == null) return null;
      string key = Converter.CastToString(row.Key);
      return items.Cast<object>().FirstOrDefault(i => Converter.CastToString(Binding.GetPath(i, g.KeyField)) == key);
    }

    /// <summary>Sets each bound cell's value on the item; a column bound to the collection's own name is skipped.</summary>
    public static Result WriteCells(object item, GridState.GridRow row)
    {
      foreach (GridState.GridCell cell in row.Cells)
      {
        if (cell.Column == null || string.IsNullOrEmpty(cell.Column.Bind) || cell.Column.ReadOnly) continue;
        try
        {
          Binding.SetPath(item, cell.Column.Bind, cell.Value);
        }
        catch (ArgumentException e)
        {
          return new Result(item, 1, ResultSeverity.Error, e.Message);
        }
      }
      return Result.Success;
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
