// Stand-in for the Resources module's employee component (Welririx.Resources), for inspection
// costs: the date an employee's employment ends (DateTimeDefault while it does not).
using System;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Resources
{
  public partial interface IEmployee
  {
    DateTime ExpireDate { get; set; }
  }

  public partial class Employee
  {
    public DateTime ExpireDate
    {
      get { return GetValue("ExpireDate") == null ? NullDefault.DateTimeDefault : Get<DateTime>("ExpireDate"); }
      set { SetValue("ExpireDate", value); }
    }
  }
}
