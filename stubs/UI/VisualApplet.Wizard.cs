// Stand-in for the web platform's applet classes (Welririx.UI.Web), for the asset wizard and the
// use permit list: a control's value read as a type, and taking the rows the user deleted out of
// the collection a grid is bound to.
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  public abstract partial class VisualApplet
  {
    /// <summary>
    /// The control's value as T: an empty control gives "" as text and the default of other types.
    /// </summary>
    public T GetControlValue<T>(string id)
    {
      object value = GetControlValue(id);
      if (value == null || (value is string && (string) value == "" && typeof(T) != typeof(string)))
        return typeof(T) == typeof(string) ? (T) (object) "" : default(T);
      return value is T ? (T) value : (T) Converter.ConvertToType(value, typeof(T));
    }
  }

  public partial class ChildVisualApplet
  {
    /// <summary>
    /// Takes the items whose keys the user deleted from the grid out of the collection it is bound
    /// to (unsaved); the grid's key field names the items' key property.
    /// </summary>
    protected virtual Result BindDeletedGridRows(GridState grid)
    {
      if (grid == null)
        return new Result(this, 1, ResultSeverity.Error, "No grid state.");
      var items = grid.DataSource as System.Collections.IEnumerable;
      var remover = grid.DataSource as IItemListRemover;
      Controls.Grid g = grid.Grid;
      if (items == null || remover == null || g == null || string.IsNullOrEmpty(g.KeyField))
        return new Result(this, 1, ResultSeverity.Error, "The grid is bound to no collection.");
      foreach (object key in grid.DeletedKeys)
      {
        string k = Converter.CastToString(key);
        object item = items.Cast<object>().FirstOrDefault(i => Converter.CastToString(Binding.GetPath(i, g.KeyField)) == k);
        if (item != null)
          remover.RemoveFromList(item);
      }
      grid.DeletedKeys.Clear();
      return Result.Success;
    }
  }
}
