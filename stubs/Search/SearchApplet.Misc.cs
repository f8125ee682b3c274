// Stand-in for the platform's lookup applet (Welririx.Search.SearchApplet): the ids of its result
// grid, the session key of a lookup's initial criteria, the custom search cache flag, and the
// common id of the control a lookup was started from.
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Search
{
  public partial class SearchApplet
  {
    /// <summary>The id of the system search's result grid.</summary>
    public const string SystemSearchGridName = DefaultGridName;
    /// <summary>Part of the id of the box whose value names a custom search's result grid.</summary>
    public const string EditBoxGridName = "ebGridName";
    /// <summary>The session key of the criteria a lookup opens with.</summary>
    protected const string SessionInitialValues = "SearchInitialValues";

    /// <summary>Whether a refresh reuses the criteria of the custom search last shown.</summary>
    protected bool UseCustomSearchCache { get; set; }

    /// <summary>
    /// The bound path ("Component.Property...") of the control of the id on the caller's view (or
    /// this applet's), and the class name of the component it is bound to.
    /// </summary>
    protected Result GetCommonValue(string sourceId, out string commonId, out string componentMoniker)
    {
      commonId = null;
      componentMoniker = null;
      VisualApplet owner = Parent ?? this;
      string id = sourceId ?? (owner.VContext == null ? null : owner.VContext.SourceID);
      System.Web.UI.Control control = id == null ? null : owner.FindControl(id);
      string bind = control is ValueControl ? ((ValueControl) control).Bind : null;
      if (string.IsNullOrEmpty(bind) && control is EditBox)
        bind = ((EditBox) control).Moniker;
      if (string.IsNullOrEmpty(bind))
        return new Result(this, 1, ResultSeverity.Error, "No bound control " + id + ".");
      commonId = bind;
      IComponent component = owner.CompList.GetByID(bind.Split('.')[0]);
      componentMoniker = component == null ? null : component.MonikerName;
      return Result.Success;
    }
  }
}
