// Stand-in for the platform's edit box (Welririx.UI.Web.Controls): a box with a number format
// gives its value as a number (0 when empty), a date box a date when its text is one, and any
// other box its text ("" when empty, as the page posts it), as the applets cast them.
using System;
using System.Globalization;
using Welririx.Core;

namespace Welririx.UI.Web.Controls
{
  public partial class EditBox
  {
    public override object Value
    {
      get
      {
        object v = base.Value;
        switch (Format)
        {
          case TextFormats.Integer:
            return v is int ? v : Converter.CastToInt(v);
          case TextFormats.Number:
          case TextFormats.Decimal:
          case TextFormats.Money:
          case TextFormats.Percent:
            return v is double ? v : Converter.CastToDouble(v);
          case TextFormats.Date:
          case TextFormats.DateTime:
            DateTime d;
            if (v is DateTime) return v;
            return DateTime.TryParse(Converter.CastToString(v), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? (object) d : v;
          default:
            return v ?? "";
        }
      }
      set { base.Value = value; }
    }
  }
}
