using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>A meter code is stored under its code, which is its key.</summary>
  public abstract partial class MeterCodeBase
  {
    /// <summary>Stores the code as a new row; refused when the table has the code already.</summary>
    public override Result Add()
    {
      if (DataStore.Find(TableName, "Code", Code) != null)
        return new Result(this, 1, ResultSeverity.Error, "The code " + Code + " is there already.");
      DataStore.Table(TableName).Add(new StoreRow(Values));
      return Result.Success;
    }

    /// <summary>Stores the values over the row of the code.</summary>
    public override Result Update()
    {
      StoreRow row = DataStore.Find(TableName, "Code", Code);
      if (row == null)
        return Result.NoDataFound;
      foreach (var v in Values) row[v.Key] = v.Value;
      return Result.Success;
    }
  }
}
