// Stand-in for the platform's column applets (Welririx.UI.Web.ContainedVisualApplet): a grid column
// whose SourceMoniker names such an applet stands for the columns that applet inserts in its place.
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
  }
}
