// Stand-in for the platform's contained applets (Welririx.UI.Web.ContainedVisualApplet), for the
// column applets and the asset controls: a grid column whose SourceMoniker names such an applet
// stands for the columns that applet inserts in its place; the applet's record is reloaded by key
// and its components emptied.
using System.Linq;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  public partial class ContainedVisualApplet
  {
    /// <summary>
    /// Takes the placeholder column at the index out of the grid; an applet that overrides this
    /// puts its own columns at that position, as the mode asks.
    /// </summary>
    public virtual Result InsertColumns(Controls.Grid grid, int index, string mode)
    {
      if (grid == null || index < 0 || index >= grid.Columns.Count)
        return new Result(this, 1, ResultSeverity.Error, "No column " + index + " to replace.");
      grid.Columns.Remove(grid.Columns[index]);
      return Result.Success;
    }

    /// <summary>Empties the applet's components; it then shows no record (key 1).</summary>
    public virtual Result ResetComponents()
    {
      Result result = Result.Success;
      foreach (Welririx.Core.Business.IComponent c in CompList.All.ToList())
        result += c.Clear();
      PrimaryKey = 1;
      return result;
    }

    /// <summary>Shows the record of another key: takes the key and loads the primary component.</summary>
    public Result LoadPrimaryKey(object key)
    {
      PrimaryKey = key == null ? 1 : Converter.CastToInt(key);
      return LoadPrimaryComponent();
    }

    /// <summary>Loads the applet's record of PrimaryKey; an applet with a record overrides this.</summary>
    protected virtual Result LoadPrimaryComponent()
    {
      return Result.Success;
    }
  }
}
