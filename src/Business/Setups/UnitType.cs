using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// A unit type of the system asset types that name this class (their UnitTypeMoniker): a code of
  /// the UnitType table, found by its code.
  /// </summary>
  public interface IUnitType : IComponent
  {
    string Code { get; set; }
    string Description { get; }
  }

  public class UnitType : DataComponent, IUnitType
  {
    public UnitType() : base("UnitType", "Code")
    {
    }

    public string Code
    {
      get { return Get<string>("Code") ?? ""; }
      set { SetValue("Code", value); }
    }

    public string Description
    {
      get { return Get<string>("Description"); }
    }

    /// <summary>Loads the unit type of the code it holds, in the table's spelling; NoDataFound when there is none.</summary>
    public override Result LoadByID()
    {
      string code = Code;
      StoreRow row = DataStore.HasTable(TableName) ? DataStore.Table(TableName).FirstOrDefault(r =>
        string.Equals(Converter.CastToString(DataStore.Get(r, "Code")), code, StringComparison.OrdinalIgnoreCase)) : null;
      if (code.Length == 0 || row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }
}
