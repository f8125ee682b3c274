// Stand-in for the permits and cases product (Welririx.CDR: use permits, building permits, code
// enforcement cases, licences, planning and project applications), which is not here: its
// product families, an application as the asset module opens it (its family and its key in the
// family), and the applications of an asset as rows: those whose primary asset it is
// (CDRApplication.Asset) and those that list it among their other assets (CDRApplicationAsset,
// Linked telling whether it was linked on the application's asset list or only associated).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.CDR
{
  /// <summary>The product families of applications; All (and Cdrmodule) stand for every family.</summary>
  public interface IApplication : IComponent
  {
    int ApplicationKey { get; set; }
    CDRProductFamily CDRProductFamily { get; }
    /// <summary>The application's key among its family's own records.</summary>
    int CDRProductFamilyApplicationKey { get; }
  }

  public class Application : DataComponent, IApplication
  {
    public Application() : base("CDRApplication", "ApplicationKey")
    {
    }

    public int ApplicationKey { get { return KeyValue; } set { KeyValue = value; } }

    public CDRProductFamily CDRProductFamily
    {
      get { return ParseFamily(Get<string>("CDRModule")); }
    }

    public int CDRProductFamilyApplicationKey { get { return Get<int>("CDRProductFamilyApplicationKey"); } }

    internal static CDRProductFamily ParseFamily(string text)
    {
      CDRProductFamily family;
      return Enum.TryParse(text ?? "", true, out family) ? family : CDRProductFamily.All;
    }
  }

  /// <summary>The applications of an asset, as the asset's life history lists them.</summary>
  public static partial class AssetApplications
  {
    /// <summary>The applications of the family whose primary asset the asset is, added to the table.</summary>
    public static Result ForPrimaryAsset(int assetKey, string family, DataTable table)
    {
      return Fill(table, Of(family).Where(r => Converter.CastToInt(DataStore.Get(r, "Asset")) == assetKey));
    }

    /// <summary>
    /// The applications of the family that list the asset among their other assets, linked on
    /// their asset list (linked) or only associated (not linked), added to the table.
    /// </summary>
    public static Result ForAssociatedAsset(int assetKey, bool linked, string family, DataTable table)
    {
      var keys = new HashSet<int>(DataStore.Table("CDRApplicationAsset")
        .Where(r => Converter.CastToInt(DataStore.Get(r, "Asset")) == assetKey
          && Converter.StringToBoolean(Converter.CastToString(DataStore.Get(r, "Linked"))) == linked)
        .Select(r => Converter.CastToInt(DataStore.Get(r, "Application"))));
      return Fill(table, Of(family).Where(r => keys.Contains(Converter.CastToInt(DataStore.Get(r, "ApplicationKey")))));
    }

    static IEnumerable<StoreRow> Of(string family)
    {
      CDRProductFamily f = Application.ParseFamily(family);
      return DataStore.Table("CDRApplication").Where(r => f == CDRProductFamily.All || f == CDRProductFamily.Cdrmodule
        || Application.ParseFamily(Converter.CastToString(DataStore.Get(r, "CDRModule"))) == f);
    }

    static readonly string[] s_Text = { "ApplicationNumber", "CDRModule", "ApplicationType", "ApplicationTypeDesc", "ApplicationStatus" };
    static readonly string[] s_Dates = { "UseStartDate", "UseEndDate", "AddedDateTime", "LastActivityDateTime" };

    static Result Fill(DataTable table, IEnumerable<StoreRow> rows)
    {
      if (!table.Columns.Contains("ApplicationKey")) table.Columns.Add("ApplicationKey", typeof(int));
      foreach (string c in s_Text)
        if (!table.Columns.Contains(c)) table.Columns.Add(c, typeof(string));
      foreach (string c in s_Dates)
        if (!table.Columns.Contains(c)) table.Columns.Add(c, typeof(DateTime));
      foreach (StoreRow row in rows)
      {
        DataRow r = table.NewRow();
        r["ApplicationKey"] = Converter.CastToInt(DataStore.Get(row, "ApplicationKey"));
        foreach (string c in s_Text)
          r[c] = Converter.CastToString(DataStore.Get(row, c)) ?? "";
        foreach (string c in s_Dates)
        {
          object v = DataStore.Get(row, c);
          r[c] = v == null || v is DBNull || Converter.CastToString(v) == "" ? (object) DBNull.Value : Converter.ConvertToType(v, typeof(DateTime));
        }
        table.Rows.Add(r);
      }
      return Result.Success;
    }
  }
}
