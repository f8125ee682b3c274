// Stand-in for the web platform's chart control and charts (Welririx.UI.Web.Controls and
// .Controls.Charts): the chart a page shows, with its items, zones and labels; the control's value
// is the chart in words (title, zones, points), as the host prints it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Globalization;
using System.Web.UI.WebControls;

namespace Welririx.UI.Web.Controls
{
  public partial class ChartControl : ValueWebControl
  {
    public Charts.Chart Chart { get; set; }

    /// <summary>The chart in words; nothing is posted back.</summary>
    public override object Value
    {
      get { return Chart == null ? "" : Chart.ToString(); }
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

    /// <summary>The title, the zones ("Low from 40") and the chart's own values.</summary>
    public override string ToString()
    {
      return Title + " [" + string.Join(", ", Zones.Where(z => z.Name.Length > 0).Select(z => z.Name + " from " + Num(z.Value))) + "] " + Values();
    }

    protected abstract string Values();

    protected static string Num(double v) { return v.ToString(CultureInfo.InvariantCulture); }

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

    /// <summary>The points as x:y, x a date when the labels are dates or months (x in ticks).</summary>
    protected override string Values()
    {
      return string.Join(" ", Items.SelectMany(i => i.Points).Select(p => (XLabelFormat == XLabelFormatType.Number
        ? Num(p[0]) : new DateTime((long) p[0]).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)) + ":" + Num(p[1])));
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

    /// <summary>The bars' values, after the first x label.</summary>
    protected override string Values()
    {
      return XLabels.FirstOrDefault() + " " + string.Join(" ", Items.SelectMany(i => i.Values).Select(Num));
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

    /// <summary>The slices as name:value.</summary>
    protected override string Values()
    {
      return string.Join(" ", Items.Select(i => i.Name + ":" + Num(i.Value)));
    }
  }
}
