// Stand-in for the Resources module's employees (Welririx.Resources), for the asset info viewer:
// an employee is pointed at by its key or by its employee id through PrimaryKey.
using Welririx.Core;

namespace Welririx.Resources
{
  public partial interface IEmployee
  {
    /// <summary>The employee's key, or its employee id when text is given.</summary>
    new object PrimaryKey { get; set; }
  }

  public partial class Employee
  {
    object IEmployee.PrimaryKey
    {
      get { return KeyValue; }
      set
      {
        if (value is string)
          EmployeeID = (string) value;
        else
          KeyValue = Converter.CastToInt(value);
      }
    }
  }
}
