// Stand-in for the Resources module's budget number component (Welririx.Resources): an account
// that costs are charged to or from, kept in the store's BudgetNumber table and known by its code.
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources
{
  public partial interface IBudgetNumber : IComponent
  {
    int BudgetNumberKey { get; set; }
    string Code { get; set; }
  }

  public partial class BudgetNumber : DataComponent, IBudgetNumber
  {
    public BudgetNumber() : base("BudgetNumber", "BudgetNumberKey") { }

    public int BudgetNumberKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    /// <summary>The budget number's code; setting it forgets the key until Load finds the code.</summary>
    public string Code
    {
      get { return Get<string>("Code"); }
      set
      {
        KeyValue = 0;
        SetValue("Code", value);
      }
    }

    /// <summary>Loads the budget number of the code held, else by key; NoDataFound when there is none.</summary>
    public override Result Load()
    {
      string code = Code;
      if (string.IsNullOrEmpty(code))
        return LoadByKey();
      StoreRow row = DataStore.Table("BudgetNumber").FirstOrDefault(r => string.Equals(Converter.CastToString(DataStore.Get(r, "Code")), code, System.StringComparison.OrdinalIgnoreCase));
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }
}
