// Stand-in for the Resources module's employee base (Welririx.Resources): what every kind of
// employee record is known by, its employee id.
namespace Welririx.Resources
{
  public partial interface IEmployeeBase
  {
    string EmployeeID { get; set; }
  }

  public partial class Employee : IEmployeeBase
  {
  }
}
