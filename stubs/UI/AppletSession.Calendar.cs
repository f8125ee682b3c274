// Stand-in for the web platform's to-do list page and calendar page (Welririx.UI.Web): the applet
// host opens a to-do list provider (IToDoList) on the to-do page, whose grid it fills and whose
// action commands it adds, and a calendar populator (ICalendarPopulator) on the calendar page, which
// asks it for a month's summary items and a day's detail items, zooms to an item and moves one to
// another day or employee. What the applets fill is sent back to the browser. The calendar page is
// the populator's parent: a window its items open closes back to it (RefreshForChild).
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Calendar;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
  public partial class AppletSession
  {
    /// <summary>The id of the to-do page's grid.</summary>
    public const string ToDoGridId = "gdToDoList";

    /// <summary>The employees whose items the open calendar shows.</summary>
    string[] m_CalendarEmployees = new string[0];

    /// <summary>Opens the to-do page for the provider: its grid and its action commands.</summary>
    public Result ToDo(string className)
    {
      return Event(null, () =>
      {
        VisualApplet applet;
        Result result = StartOnPlatformPage(className, "to-do list", out applet);
        var list = applet as IToDoList;
        if (list == null) return result + new Result(this, 1, ResultSeverity.Error, className + " is no to-do list");
        var grid = new Controls.Grid { ID = ToDoGridId };
        applet.Page.Controls.Add(grid);
        result += list.InitializeToDoListGrid(grid, Context.CurrentUser, new StringDictionary());
        // The page's action button holds the provider's commands as its menu.
        var actions = new Controls.Button { ID = "btnToDoActions", PredefinedType = Controls.Button.PredefinedButtons.ContextMenu };
        applet.Page.Controls.Add(actions);
        result += list.PopulateToDoListActionCommands(actions.ContextMenu);
        foreach (MenuCommand c in actions.ContextMenu)
          Send("menu " + c);
        return result;
      });
    }

    /// <summary>The to-do page's refresh: the provider fills its grid again.</summary>
    public Result RefreshToDo()
    {
      var list = Current as IToDoList;
      if (list == null) return new Result(this, 1, ResultSeverity.Error, "No to-do list is open");
      var grid = (Controls.Grid) Current.FindControl(ToDoGridId);
      return Event(Current, () =>
      {
        grid.State.ClearData();
        return list.UpdateToDoListGrid(ToDoGridId, grid.State, Context.CurrentUser, new StringDictionary());
      });
    }

    /// <summary>Opens the calendar page for the populator with the employees' items of the days from first to last.</summary>
    public Result Calendar(string className, DateTime first, DateTime last, string[] employees)
    {
      m_CalendarEmployees = employees;
      return Event(null, () =>
      {
        VisualApplet applet;
        var page = new CalendarPage { Session = this };
        Result result = StartOnPlatformPage(className, "calendar", out applet, page);
        var calendar = applet as ICalendarPopulator;
        if (calendar == null) return result + new Result(this, 1, ResultSeverity.Error, className + " fills no calendar");
        page.Refresh = () => CalendarSummary(calendar, first, last, employees);
        return result + page.Refresh();
      });
    }

    /// <summary>The summary items of the days from first to last, sent to the browser.</summary>
    Result CalendarSummary(ICalendarPopulator calendar, DateTime first, DateTime last, string[] employees)
    {
      var items = new SummaryCalendarItemCollection(first, last);
      Result result = calendar.GetSummaryCalendarItems(items, employees, false, false);
      foreach (SummaryCalendarItem item in items)
        Send("calendar " + Day(item.Day) + ": " + item.Text);
      return result;
    }

    /// <summary>The platform's calendar page as the parent of its populator: a child's close shows its items again.</summary>
    public partial class CalendarPage : VisualApplet
    {
      internal Func<Result> Refresh;

      public Result RefreshForChild()
      {
        return Refresh();
      }
    }

    /// <summary>The calendar's day view: the detail items of the day.</summary>
    public Result CalendarDay(DateTime day)
    {
      return OnCalendar((calendar, items) => calendar.GetDetailCalendarItems(items, m_CalendarEmployees, false, false), day);
    }

    /// <summary>The user moves an item of the calendar to another day and employee.</summary>
    public Result Reschedule(string key, string employee, DateTime day)
    {
      return OnCalendar((calendar, items) => calendar.OnRescheduleItem(key, employee, day, items), day);
    }

    /// <summary>The user follows an item of the calendar (its zoom).</summary>
    public Result CalendarZoom(string key)
    {
      return OnCalendar((calendar, items) => Invoke((VisualApplet) calendar, "OnZoom", new object[] { key }), DateTime.MinValue);
    }

    Result OnCalendar(Func<ICalendarPopulator, DetailCalendarItemCollection, Result> request, DateTime day)
    {
      VisualApplet applet = m_Applets.LastOrDefault(a => !a.IsClosed && a is ICalendarPopulator && a.ViewUrl != null);
      if (applet == null) return new Result(this, 1, ResultSeverity.Error, "No calendar is open");
      return Event(applet, () =>
      {
        var items = new DetailCalendarItemCollection(day, day);
        Result result = request((ICalendarPopulator) applet, items);
        foreach (DetailCalendarItem item in items)
          Send("item " + item.Key + " " + Day(item.Start) + " " + item.EmployeeID + " \"" + item.Type + "\" \"" + item.Description + "\""
            + (item.CanReschedule ? " (can move)" : ""));
        return result;
      });
    }

    /// <summary>Starts the applet (InitView with no arguments) on a page of the platform's own.</summary>
    Result StartOnPlatformPage(string className, string page, out VisualApplet applet, VisualApplet parent = null)
    {
      int before = m_Applets.Count;
      Result result = Start(className, parent, null, new object[0]);
      applet = m_Applets.Count > before ? m_Applets[before] : null;
      if (applet == null) return result;
      applet.ViewUrl = page;
      applet.Page = new Page { ViewPath = page, CurrentUser = Context.CurrentUser };
      applet.VContext.Page = applet.Page;
      Send(page + " " + className);
      return result;
    }

    static string Day(DateTime d)
    {
      return d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
    }
  }
}
