using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// The index history that inspection creation shows after an inspection is stored: the values of
  /// one inspection of one category ("service", ...), as set.
  /// </summary>
  public partial class InspectionIndexHistoryCollection : AssetIndexHistoryCollection
  {
    public int Inspection { get; set; }
    public string InspectionCategory { get; set; }

    public override Result Load()
    {
      int inspection = Inspection;
      string category = InspectionCategory ?? "";
      return LoadWhere(row =>
        (inspection <= 0 || Converter.CastToInt(DataStore.Get(row, "Inspection")) == inspection) &&
        (category.Length == 0 || string.Equals(Converter.CastToString(DataStore.Get(row, "InspectionCategory")), category, StringComparison.OrdinalIgnoreCase)));
    }
  }
}
