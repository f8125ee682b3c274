// Stand-in for the platform's popups (Welririx.Search): a lookup that opens on the criteria its
// caller hands it (the boxes of its form filled, hidden filters added), searches at once, and
// hands the chosen row's values back in the order its callers read them.
using System.Linq;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.UI.Web.Controls;

namespace Welririx.Search
{
  public partial class PopupSearchApplet : SearchApplet
  {
    /// <summary>
    /// Opens the popup's page and searches: the controls named are filled with the values after
    /// them ("ebCode", code, ...); empty values are left out.
    /// </summary>
    protected Result OpenPopup(string pageUrl, params object[] criteria)
    {
      SaveStateValue("Popup.Criteria", criteria);
      return InitView(true, true, pageUrl);
    }

    /// <summary>The filters the caller handed in that no box of the form shows.</summary>
    protected virtual DBOperativeCollection HiddenFilters() { return new DBOperativeCollection(); }

    protected override Result InitialLoad()
    {
      object[] criteria = GetStateValue("Popup.Criteria") as object[] ?? new object[0];
      for (int i = 0; i + 1 < criteria.Length; i += 2)
        if (Converter.CastToString(criteria[i + 1]).Length > 0)
          SetControlValue((string) criteria[i], criteria[i + 1]);
      return base.InitialLoad();
    }

    public override Result PerformSearch() { return PerformSearch(HiddenFilters(), false); }

    /// <summary>
    /// Hands the cells of the columns named of the selected row back to the caller and closes;
    /// with no row selected, says so.
    /// </summary>
    protected Result HandBack(params string[] columnIds)
    {
      Grid grid = SearchGrid;
      if (grid == null || grid.State.SelectedRows.Count == 0)
        return base.SelectRecord();
      GridState.GridRow row = grid.State.SelectedRows[0];
      return CloseModalView(columnIds.Select(id => row.Cells[id].Value).ToArray());
    }
  }
}
