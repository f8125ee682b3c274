// Stand-in for the Resources module's employee component (Welririx.Resources): a person who works
// for the agency, kept in the store's Employee table and known by an employee id (EmployeeID).
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources
{
  public partial interface IEmployee : IComponent
  {
    int EmployeeKey { get; set; }
    string EmployeeID { get; set; }
    /// <summary>Loads the employee of the id held; NoDataFound when there is none.</summary>
    new Result LoadByID();
  }

  public partial class Employee : DataComponent, IEmployee
  {
    public Employee() : base("Employee", "EmployeeKey") { }

    public int EmployeeKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    /// <summary>
    /// The employee id. Setting it points the component at the employee of that id (its key
    /// follows, so a record that refers to the employee stores that key); an unknown or empty id
    /// leaves no employee; no employee has the id "".
    /// </summary>
    public string EmployeeID
    {
      get { return Get<string>("EmployeeID") ?? ""; }
      set
      {
        StoreRow row = Find(value);
        if (row != null)
          LoadFrom(row);
        else
        {
          Clear();
          SetValue("EmployeeID", value);
        }
      }
    }

    public new Result LoadByID()
    {
      StoreRow row = Find(EmployeeID);
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }

    static StoreRow Find(string id)
    {
      if (string.IsNullOrEmpty(id)) return null;
      return DataStore.Table("Employee").FirstOrDefault(r => string.Equals(Converter.CastToString(DataStore.Get(r, "EmployeeID")), id, System.StringComparison.OrdinalIgnoreCase));
    }
  }
}
