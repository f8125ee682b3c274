// Stand-in for the web platform's applet classes, for the asset browsers: typed state values and
// components, the contained children by delegate, searches that child applets add criteria to,
// the select that fills a browser from common ids, access rights and the way back home.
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
}
