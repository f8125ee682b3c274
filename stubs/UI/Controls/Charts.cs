// Stand-in for the web platform's chart control and charts (Welririx.UI.Web.Controls and
// .Controls.Charts): the chart a page shows, with its items, zones and labels.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Web.UI.WebControls;

namespace Welririx.UI.Web.Controls
{
  public partial class ChartControl : ValueWebControl
  {
    public Charts.Chart Chart { get; set; }
    /// <summary>What the chart is drawn from, as text; the chart is not typed into.</summary>
    public override object Value
    {
      get { return Chart == null ? null : Chart.ToString(); }
      set { }
    }
    public int PixelWidth { get; set; }
    public int PixelHeight { get; set; }
  }
}

namespace Welririx.UI.Web.Controls.Charts
{
  public abstract partial class Chart
  {
    /// <summary>A band of values from Value up, drawn in the colour.</summary>
    public partial class Zone
    {
      public Zone(string name, double value, Color color)
      {
        Name = name;
        Value = value;
        Color = color;
      }

      public string Name { get; private set; }
      public double Value { get; private set; }
      public Color Color { get; private set; }
    }

    protected Chart()
    {
      Zones = new List<Zone>();
      XLabels = new List<string>();
    }

    public string Title { get; set; }
    public string XLabel { get; set; }
    public string YLabel { get; set; }
    public List<Zone> Zones { get; private set; }
    public List<string> XLabels { get; private set; }

    /// <summary>Labels count months from the month and year on, every step months.</summary>
    public void SetMonthXLabels(int month, int year, int step, int count, CultureInfo culture)
    {
      XLabels.Clear();
      var date = new DateTime(year, month, 1);
      for (int i = 0; i < count; i++, date = date.AddMonths(Math.Max(step, 1)))
        XLabels.Add(date.ToString("MMMM yyyy", culture ?? CultureInfo.CurrentCulture));
    }
  }

  public partial class LineChart : Chart
  {
    public enum XLabelFormatType { Number, Date, MonthName }

    public partial class LineChartItem
    {
      public LineChartItem() { Points = new List<double[]>(); }
      public string Name { get; set; }
      /// <summary>The points as {x, y}.</summary>
      public List<double[]> Points { get; private set; }
    }

    public LineChart() { Items = new List<LineChartItem>(); }
    public XLabelFormatType XLabelFormat { get; set; }
    public List<LineChartItem> Items { get; private set; }

    /// <summary>The title, then each point as x: y, x a date (from ticks) unless the labels are numbers.</summary>
    public override string ToString()
    {
      var parts = new List<string>();
      foreach (LineChartItem item in Items)
        foreach (double[] p in item.Points)
          parts.Add((XLabelFormat == XLabelFormatType.Number ? p[0].ToString(CultureInfo.InvariantCulture)
            : new DateTime((long) p[0]).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)) + ": " + p[1].ToString(CultureInfo.InvariantCulture));
      return Title + " [" + string.Join("; ", parts) + "]";
    }
  }

  public partial class BarChart : Chart
  {
    public partial class BarChartItem
    {
      public BarChartItem() { Values = new List<double>(); }
      public string Name { get; set; }
      /// <summary>One value per x label.</summary>
      public List<double> Values { get; private set; }
    }

    public BarChart() { Items = new List<BarChartItem>(); }
    public List<BarChartItem> Items { get; private set; }

    /// <summary>The title, then each item's value under each x label.</summary>
    public override string ToString()
    {
      var parts = new List<string>();
      foreach (BarChartItem item in Items)
        for (int i = 0; i < item.Values.Count; i++)
          parts.Add((i < XLabels.Count ? XLabels[i] : item.Name) + ": " + item.Values[i].ToString(CultureInfo.InvariantCulture));
      return Title + " [" + string.Join("; ", parts) + "]";
    }
  }

  public partial class PieChart : Chart
  {
    public partial class PieChartItem
    {
      public PieChartItem(string name, double value)
      {
        Name = name;
        Value = value;
      }

      public string Name { get; private set; }
      public double Value { get; private set; }
    }

    public PieChart() { Items = new List<PieChartItem>(); }
    public List<PieChartItem> Items { get; private set; }
  }
}
