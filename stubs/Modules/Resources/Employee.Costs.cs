// Stand-in for the Resources module's employee component (Welririx.Resources), for inspection
// costs: the date an employment ends (DateTimeDefault while it does not) and the employee's name.
using System;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Resources
{
  public partial interface IEmployee
  {
    DateTime ExpireDate { get; set; }
    /// <summary>The employee's name; empty for no employee.</summary>
    string Name { get; }
  }

  public partial class Employee
  {
    public string Name { get { return Get<string>("Name") ?? ""; } }

    /// <summary>The employee as a list shows it: its id.</summary>
    public override string ToString() { return EmployeeID; }

    public DateTime ExpireDate
    {
      get { return GetValue("ExpireDate") == null ? NullDefault.DateTimeDefault : Get<DateTime>("ExpireDate"); }
      set { SetValue("ExpireDate", value); }
    }
  }
}
