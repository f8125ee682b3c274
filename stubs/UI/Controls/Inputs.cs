// Stand-in for the web platform's input and display controls (Welririx.UI.Web.Controls): edit
// boxes, labels, check boxes, drop-down boxes, search ranges and radio arrays. Each holds the value
// the browser shows and posts; the page's loader sets their attributes from the view.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Welririx.Core;

namespace Welririx.UI.Web.Controls
{
  /// <summary>A control that shows its value as text; an ASP.NET text box.</summary>
  public partial class TextBox : System.Web.UI.WebControls.TextBox, ValueControl
  {
    object m_Value;

    public string Bind { get; set; }
    public bool Required { get; set; }
    public bool DisabledCanEdit { get; set; }

    public override string Text
    {
      get { return Converter.CastToString(Value) ?? ""; }
      set { Value = value; }
    }

    /// <summary>The value, cut to MaxLength when one is set.</summary>
    public virtual object Value
    {
      get { return m_Value; }
      set
      {
        string s = value as string;
        m_Value = s != null && MaxLength > 0 && s.Length > MaxLength ? s.Substring(0, MaxLength) : value;
      }
    }

    /// <summary>True when the box was emptied, whatever value its format gives for it (a number box 0).</summary>
    internal bool IsBlank { get { return "".Equals(m_Value); } }
  }

  public partial class EditBox : TextBox
  {
    public enum TextFormats { None, Text, Integer, Number, Decimal, Money, Percent, Date, Time, DateTime }

    /// <summary>The component the box's popup searches.</summary>
    public string Moniker { get; set; }
    public TextFormats Format { get; set; }
    public short DecimalPlaces { get; set; }

    /// <summary>The distance from the box's label to the box.</summary>
    public Unit LabelOffset { get; set; }

    /// <summary>The box's position as its style gives it, e.g. "120px".</summary>
    public string Left { get { return Style["left"] ?? ""; } }
    public string Top { get { return Style["top"] ?? ""; } }

    public bool HasPopupButton { get; set; }
    public bool PopupIsMultiPopup { get; set; }
    /// <summary>The applet method called when a popup value was picked.</summary>
    public string OnPopupSelectedRule { get; set; }
    /// <summary>The applet method called when the text changes.</summary>
    public string OnTextChangedRule { get; set; }
    /// <summary>The text change is reported without a page refresh.</summary>
    public bool TextChangeSilent { get; set; }
  }

  /// <summary>Rich text comments.</summary>
  public partial class HTMLComments : TextBox { }

  public partial class Label : ValueWebControl
  {
    public string Text
    {
      get { return Converter.CastToString(Value); }
      set { Value = value; }
    }

    public bool AllowInternalLineBreak { get; set; }
    /// <summary>The label shows in the info viewer.</summary>
    public bool InfoViewerEnabled { get; set; }
  }

  public partial class CheckBox : ValueWebControl
  {
    public bool Checked { get; set; }
    public string Text { get; set; }

    public override object Value
    {
      get { return Checked; }
      set
      {
        string s = value as string;
        Checked = value is bool ? (bool) value : s != null ? Converter.StringToBoolean(s) : value != null && Converter.CastToInt(value) != 0;
      }
    }
  }

  public partial class DropDownItem
  {
    public DropDownItem() { }
    public DropDownItem(string text, string value) : this(text, value, null) { }

    public DropDownItem(string text, string value, string imageUrl)
    {
      Text = text;
      Value = value;
      ImageUrl = imageUrl;
    }

    public string Text { get; set; }
    public string Value { get; set; }
    public string ImageUrl { get; set; }

    public override string ToString() { return Text + "=" + Value; }
  }

  public partial class DropDownItemCollection : List<DropDownItem>
  {
    public DropDownItem FindByValue(string value) { return Find(i => i.Value == value); }
  }

  /// <summary>A drop-down list; its value is the selected item's value, or the default value.</summary>
  public partial class DropDownBox : ValueWebControl
  {
    public DropDownBox()
    {
      Items = new DropDownItemCollection();
      IsVisible = true;
    }

    public DropDownItemCollection Items { get; private set; }

    /// <summary>The component whose values the list offers.</summary>
    public string Moniker { get; set; }
    /// <summary>The value posted when no item is selected.</summary>
    public string DefaultValue { get; set; }
    public bool IsVisible { get; set; }

    string m_Selected;

    public Result AddItem(DropDownItem item)
    {
      if (item == null)
        return new Result(this, 1, ResultSeverity.Error, "No item to add.");
      Items.Add(item);
      return Result.Success;
    }

    public string SelectedValue
    {
      get { return m_Selected != null && Items.FindByValue(m_Selected) != null ? m_Selected : DefaultValue; }
      set { m_Selected = value; }
    }

    public int SelectedIndex
    {
      get { return Items.FindIndex(i => i.Value == SelectedValue); }
      set { m_Selected = value >= 0 && value < Items.Count ? Items[value].Value : null; }
    }

    /// <summary>The selected item's text; setting it selects the item with that text (or value).</summary>
    public string SelectedItem
    {
      get
      {
        DropDownItem item = Items.FindByValue(SelectedValue);
        return item == null ? null : item.Text;
      }
      set
      {
        DropDownItem item = Items.Find(i => i.Text == value) ?? Items.FindByValue(value);
        m_Selected = item == null ? null : item.Value;
      }
    }

    public override object Value
    {
      get { return SelectedValue; }
      set { SelectedValue = Converter.CastToString(value); }
    }
  }

  /// <summary>A from-to pair of edit boxes for a search (its child controls); its value is the range itself.</summary>
  public partial class SearchRange : ValueWebControl
  {
    /// <summary>The from box [0] and the to box [1]; missing ones are added.</summary>
    public List<System.Web.UI.WebControls.TextBox> Items
    {
      get
      {
        var boxes = Controls.OfType<System.Web.UI.WebControls.TextBox>().ToList();
        while (boxes.Count < 2)
        {
          var box = new EditBox { ID = (ID ?? "") + (boxes.Count == 0 ? "_From" : "_To") };
          Controls.Add(box);
          boxes.Add(box);
        }
        return boxes;
      }
    }

    public string From { get { return Items[0].Text; } set { Items[0].Text = value; } }
    public string To { get { return Items[1].Text; } set { Items[1].Text = value; } }

    /// <summary>The range; a posted "from|to" text fills both boxes.</summary>
    public override object Value
    {
      get { return this; }
      set
      {
        if (value == this) return;
        string[] parts = (Converter.CastToString(value) ?? "").Split('|');
        From = parts[0];
        To = parts.Length > 1 ? parts[1] : "";
      }
    }

    public override string ToString() { return From + " - " + To; }
  }

  public partial class RadioChoice
  {
    public string Value { get; set; }
    public string DisplayText { get; set; }
  }

  /// <summary>A set of radio buttons; its value is the chosen one's value.</summary>
  public partial class RadioButtonArray : ValueWebControl
  {
    public RadioButtonArray() { Choices = new List<RadioChoice>(); }
    public List<RadioChoice> Choices { get; private set; }
  }

  /// <summary>A button that shows a text and calls an applet method.</summary>
  public partial class TextButton : System.Web.UI.WebControls.WebControl
  {
    public string Text { get; set; }
    public string Command { get; set; }
  }
}
