// Stand-in for the browser's grid row editor in a contained applet's view (Welririx.UI.Web): the
// user adds a row to a pane's grid and types its cells, before the grid's add command runs (the
// inspection type setup's severity degrees).
using Welririx.Core;

namespace Welririx.UI.Web
{
  public partial class ContainedVisualApplet
  {
    /// <summary>
    /// The user adds a row to the grid that fired the command (VContext.SourceID) and types its
    /// cells, each given as "columnId=value" by the id the view gives the column; the row counts
    /// as added.
    /// </summary>
    public Result AddGridRow(params object[] cells)
    {
      var grid = FindControl(VContext.SourceID) as Controls.Grid;
      if (grid == null)
        return new Result(this, 1, ResultSeverity.Error, "No grid " + VContext.SourceID);
      // Rows added before that a refresh has taken out of the grid are no longer pending.
      grid.State.AddedRows.RemoveAll(r => !grid.State.Rows.Contains(r));
      Controls.GridState.GridRow row = grid.State.AddNewRow();
      Result result = Result.Success;
      foreach (object cell in cells)
      {
        string text = Converter.CastToString(cell);
        int eq = text.IndexOf('=');
        if (eq <= 0)
          return new Result(this, 1, ResultSeverity.Error, "A cell is given as columnId=value, not " + text);
        result += grid.State.SetCellData(row.Code, text.Substring(0, eq), text.Substring(eq + 1));
      }
      return result;
    }
  }
}
