// Stand-in for the web platform's applet classes, for the asset browsers: typed state values and
// components, the contained children by delegate, searches that child applets add criteria to,
// the select that fills a browser from common ids, access rights and the way back home; for the
// asset info viewer and its log entries: the load with a parameter, user controls loaded into
// containers and tabs, windows opened with a position, the generic search of a code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.UI.Web
{
  public abstract partial class VisualApplet
  {
    /// <summary>Applets by id, so a context names the applet it serves.</summary>
    static readonly Dictionary<string, WeakReference> s_Instances = new Dictionary<string, WeakReference>();

    /// <summary>The open children that live in containers of this applet's view.</summary>
    public VisualDelegateCollection ChildDelegates
    {
      get { return new VisualDelegateCollection(this); }
    }

    /// <summary>The applet a context serves.</summary>
    public static Result GetAppletInstance(out VisualApplet applet, VisualContext context)
    {
      WeakReference r;
      applet = context != null && context.InstanceId != null && s_Instances.TryGetValue(context.InstanceId, out r) ? r.Target as VisualApplet : null;
      return applet == null ? new Result(null, 1, ResultSeverity.Error, "No applet instance") : Result.Success;
    }

    internal static void Register(VisualApplet applet)
    {
      if (applet.AppletID != null)
        s_Instances[applet.AppletID] = new WeakReference(applet);
    }

    /// <summary>Adds the applet's search criteria to the select, where and order-by lists.</summary>
    public virtual Result GetSearchParams(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderBy, bool keysOnly)
    {
      return Result.Success;
    }

    /// <summary>The Clear button of a search form: empties the criteria.</summary>
    public virtual Result DefaultClearRule()
    {
      return Result.Success;
    }

    /// <summary>
    /// Runs a select: the columns are the select list's common ids (their table is the first
    /// one's), the rows those that meet the where list. Each column is captioned by its common id.
    /// </summary>
    public Result GetSearchResults(out DataSetPager result, DBOperativeCollection select, DBOperativeCollection where)
    {
      var columns = select == null ? new List<IDOperative>() : select.Where(o => !(o is IDOpNestCollection) && !string.IsNullOrEmpty(o.QualifiedCommonID)).ToList();
      var table = new DataTable("Results");
      var set = new DataSet();
      set.Tables.Add(table);
      result = new DataSetPager(set);
      if (columns.Count == 0)
        return Result.Success;
      string from = Query.TableOf(columns[0].QualifiedCommonID);
      var ids = new List<string>();
      foreach (IDOperative c in columns)
      {
        if (ids.Contains(c.QualifiedCommonID)) continue;
        ids.Add(c.QualifiedCommonID);
        table.Columns.Add(new DataColumn("C" + ids.Count, typeof(object)) { Caption = c.QualifiedCommonID });
      }
      foreach (StoreRow row in Query.Select(from, where))
        table.Rows.Add(ids.Select(id => Query.Resolve(row, from, id) ?? (object) DBNull.Value).ToArray());
      return Result.Success;
    }

    /// <summary>Whether the user holds the access right.</summary>
    public bool HasRight(int accessId)
    {
      return CurrentUser.HasAccess(accessId);
    }

    /// <summary>Closes the applet's window; the browser goes back to the user's home page.</summary>
    public Result ReturnToHomePage()
    {
      Session.Send("home page");
      return CloseView();
    }
  }

  /// <summary>The contained children of an applet, by delegate; removing one closes it.</summary>
  public partial class VisualDelegateCollection : IEnumerable<VisualDelegate>
  {
    readonly VisualApplet m_Owner;

    internal VisualDelegateCollection(VisualApplet owner)
    {
      m_Owner = owner;
    }

    IEnumerable<VisualApplet> Items
    {
      get { return m_Owner.Children.Where(c => !c.IsClosed && c.ContainerId != null).ToList(); }
    }

    public int Count { get { return Items.Count(); } }

    public Result Remove(VisualDelegate item)
    {
      return item == null ? Result.Success : m_Owner.RemoveChild(item.AppletID);
    }

    public IEnumerator<VisualDelegate> GetEnumerator()
    {
      foreach (VisualApplet child in Items)
      {
        VisualApplet.Register(child);
        yield return child.Delegate;
      }
    }

    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public partial class VisualContext
  {
    /// <summary>A context for another applet of the same request, by its id and class name.</summary>
    public VisualContext(object request, Page page, object response, string appletId, string moniker, Hashtable data)
      : this(appletId, data)
    {
      ViewPage = page;
      Moniker = moniker;
    }

    public Page ViewPage { get; private set; }
    public string Moniker { get; private set; }
    /// <summary>The request's data: the values kept for the user's session.</summary>
    public Hashtable Data { get { return Session; } }
    /// <summary>The id of the view the request came from.</summary>
    public string ViewID { get { return InstanceId; } }
  }

  public abstract partial class VisualApplet
  {
    /// <summary>The first load of the view with the parameter it was opened with (none here: null).</summary>
    protected virtual Result InitialLoad(string parameter) { return Result.Success; }

    /// <summary>Whether the applet shows in a view page: its view loaded inside another applet's window.</summary>
    public bool InViewPage { get { return Page != null && ContainerId != null; } }

    /// <summary>Swaps a container's content for a view and hands back the swap that was made.</summary>
    public Result SwapView(string containerId, string url, out CmdSwapView swap)
    {
      swap = new CmdSwapView(containerId, url);
      return SwapView(containerId, url);
    }

    /// <summary>
    /// Loads a user control's view into a container of the applet's view, in place of what it
    /// held; its controls are the applet's own (they keep the applet's ids).
    /// </summary>
    public Result LoadUserContol(string containerId, string url)
    {
      System.Web.UI.Control container = FindControl(DecoratedId(containerId));
      if (container == null)
        return new Result(this, 1, ResultSeverity.Error, "No container " + containerId);
      container.Controls.Clear();
      ViewLoader.LoadInto(container, url, ControlDecorator);
      Session.Send("view " + containerId + " " + url);
      return Result.Success;
    }

    /// <summary>
    /// Fills a tab of a tab pane with a user control's view (in place of what it held); the
    /// controls keep their ids, as the tab's methods find them, and join the request's values.
    /// </summary>
    public Result FillTab(string tabPaneId, string tabId, string url)
    {
      TabPane pane = (FindControl(tabPaneId) ?? FindControl(DecoratedId(tabPaneId ?? ""))) as TabPane;
      if (pane == null)
        pane = Page == null ? null : Controls.Page.Walk(Page).OfType<TabPane>().FirstOrDefault(p => p.Pages[tabId] != null);
      TabPage tab = pane == null ? null : pane.Pages[tabId];
      if (tab == null)
        return new Result(this, 1, ResultSeverity.Error, "No tab " + tabId);
      Result result = tab.LoadContent(url);
      if (!result.IsSuccess)
        return result;
      tab.Controls.Clear();
      ViewLoader.LoadInto(tab, url, "");
      BindGrids(tab);
      foreach (ValueControl c in Controls.Page.Walk(tab).OfType<ValueControl>().Where(c => c.ID != null))
        VContext.ControlValues[c.ID] = c.Value;
      Session.Send("tab " + tabId + " " + url);
      return Result.Success;
    }

    /// <summary>Opens a window at a position; the options (behaviours and states) only change its look.</summary>
    public Result OpenWindow(string url, PagePosition position, int options)
    {
      return OpenWindow(url);
    }

    /// <summary>
    /// Opens the search of the values of a common id (such as "AssetLog.LogType.Code", the codes
    /// of the code table the column holds): the callback gets the grid state of the chosen row.
    /// </summary>
    public Result OpenGenericSearchWindow(EventDelegate callback, bool modal, bool singleSelect, string moniker, string commonId, string title)
    {
      return CallChildApplet("Welririx.Search.GenericSearchApplet", callback, moniker, commonId, title);
    }
  }

  /// <summary>Where a window opens on the screen.</summary>
  public enum PagePosition { Default, Center, TopLeft }

  /// <summary>How a modal window behaves; flags combined with ModalWindowStates.</summary>
  public static class ModalWindowBehaviours
  {
    public const int None = 0;
    public const int CancelOnLostFocus = 1;
    public const int CancelOnEscape = 2;
    public const int CenterWindow = 4;
  }

  /// <summary>What a modal window shows; flags combined with ModalWindowBehaviours.</summary>
  public static class ModalWindowStates
  {
    public const int None = 0;
    public const int ShowHeader = 16;
    public const int ShowStatus = 32;
  }

  public partial class ChildVisualApplet
  {
    /// <summary>A child's first load is its load with the parameter it was opened with.</summary>
    protected override Result InitialLoad() { return InitialLoad((string) null); }
  }

  public partial class AppletContext
  {
    string m_InstanceId;

    /// <summary>The id of the host instance the applets run in.</summary>
    public string InstanceId
    {
      get { return m_InstanceId ?? (m_InstanceId = Guid.NewGuid().ToString("N")); }
    }
  }
}
