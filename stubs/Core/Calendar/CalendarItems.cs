// Stand-in for the platform's calendar (Welririx.Core.Calendar): what a calendar asks of the applet
// that fills it (a populator), and the month (summary) and day (detail) items it shows.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Welririx.Core.Calendar
{
  /// <summary>An applet that fills a calendar: the summary items of a month, the detail items of days.</summary>
  public partial interface ICalendarPopulator
  {
    Result GetSummaryCalendarItems(ISummaryCalendarItemCollection oItems, string[] oEmployeeIds, bool showCompleted, bool showUnassigned);
    Result GetDetailCalendarItems(IDetailCalendarItemCollection oItems, string[] oEmployeeIds, bool showCompleted, bool showUnassigned);
    Result OnRescheduleItem(string key, string empid, DateTime startDate, IDetailCalendarItemCollection items);
  }

  /// <summary>One day's line of a month view.</summary>
  public partial class SummaryCalendarItem
  {
    public SummaryCalendarItem(DateTime day, string text)
    {
      Day = day;
      Text = text;
    }

    public DateTime Day { get; private set; }
    public string Text { get; private set; }
  }

  /// <summary>One entry of a day view: its key, id, times, type, employee and description.</summary>
  public partial class DetailCalendarItem
  {
    public DetailCalendarItem(string key, string id, DateTime start, DateTime end, string type, string employeeId, string description)
    {
      Key = key;
      ID = id;
      Start = start;
      End = end;
      Type = type;
      EmployeeID = employeeId;
      Description = description;
      MapComponents = new ArrayList();
    }

    public string Key { get; private set; }
    public string ID { get; private set; }
    public DateTime Start { get; private set; }
    public DateTime End { get; private set; }
    public string Type { get; private set; }
    public string EmployeeID { get; private set; }
    public string Description { get; private set; }
    /// <summary>The components the item stands for.</summary>
    public IList MapComponents { get; private set; }
    /// <summary>Whether the user may drag the item to another day or employee.</summary>
    public bool CanReschedule { get; set; }
  }

  public partial interface ISummaryCalendarItemCollection : IEnumerable
  {
    DateTime BeginRange { get; }
    DateTime EndRange { get; }
    int Count { get; }
    void Add(SummaryCalendarItem item);
  }

  public partial interface IDetailCalendarItemCollection : IEnumerable
  {
    DateTime BeginRange { get; }
    DateTime EndRange { get; }
    int Count { get; }
    void Add(DetailCalendarItem item);
    /// <summary>Lets (or stops) the items of the type be rescheduled.</summary>
    void SetCanReschedule(bool canReschedule, string type);
  }

  /// <summary>The month view's items between two days.</summary>
  public partial class SummaryCalendarItemCollection : ISummaryCalendarItemCollection
  {
    readonly List<SummaryCalendarItem> m_Items = new List<SummaryCalendarItem>();

    public SummaryCalendarItemCollection(DateTime begin, DateTime end)
    {
      BeginRange = begin;
      EndRange = end;
    }

    public DateTime BeginRange { get; private set; }
    public DateTime EndRange { get; private set; }
    public int Count { get { return m_Items.Count; } }
    public SummaryCalendarItem this[int index] { get { return m_Items[index]; } }
    public void Add(SummaryCalendarItem item) { m_Items.Add(item); }
    public IEnumerator GetEnumerator() { return m_Items.GetEnumerator(); }
  }

  /// <summary>The day view's items between two days.</summary>
  public partial class DetailCalendarItemCollection : IDetailCalendarItemCollection
  {
    readonly List<DetailCalendarItem> m_Items = new List<DetailCalendarItem>();

    public DetailCalendarItemCollection(DateTime begin, DateTime end)
    {
      BeginRange = begin;
      EndRange = end;
    }

    public DateTime BeginRange { get; private set; }
    public DateTime EndRange { get; private set; }
    public int Count { get { return m_Items.Count; } }
    public DetailCalendarItem this[int index] { get { return m_Items[index]; } }
    public void Add(DetailCalendarItem item) { m_Items.Add(item); }

    public void SetCanReschedule(bool canReschedule, string type)
    {
      foreach (DetailCalendarItem item in m_Items)
        if (item.Type == type)
          item.CanReschedule = canReschedule;
    }

    public IEnumerator GetEnumerator() { return m_Items.GetEnumerator(); }
  }
}
