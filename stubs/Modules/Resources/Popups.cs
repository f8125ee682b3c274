// Stand-in for the Resources module's popups (Welririx.Resources): the manufacturer popup (hands
// back the chosen code), the employee popups (all employees, or those of a job class), the job
// classes of an employee, the contractor lookup (hands back the contractor's identity key, -1
// when none is chosen) and the budget number popup; the others hand back their grid state.
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Search;

namespace Welririx.Resources
{
  public partial class ManufacturerPopupApplet : PopupSearchApplet
  {
    /// <summary>Opens the popup on the manufacturers whose code starts with the one given.</summary>
    public Result InitView(string code)
    {
      return OpenPopup("/Resources/ManufacturerPopup.aspx", "ebCode", code);
    }

    public override Result SelectRecord() { return HandBack("Code"); }
  }

  public partial class EmployeePopupApplet : PopupSearchApplet
  {
    /// <summary>Opens the popup on all employees; the grid state's key is the chosen employee's id.</summary>
    public override Result InitView()
    {
      return OpenPopup("/Resources/EmployeePopup.aspx");
    }
  }

  /// <summary>The employees' job classes (EmployeeJobClass rows, each naming an Employee and a JobClassification).</summary>
  static class EmployeeJobClasses
  {
    /// <summary>The keys of the other side (column other) paired with the rows of table whose column holds value.</summary>
    public static List<object> Paired(string table, string column, string value, string other)
    {
      var keys = DataStore.Values(table, column, value, DataStore.KeyOf(table));
      return DataStore.Table("EmployeeJobClass").Where(r => keys.Contains(DataStore.Get(r, table)))
        .Select(r => DataStore.Get(r, other)).ToList();
    }
  }

  /// <summary>The employees that hold the job class of the code handed in (EmployeeJobClass rows).</summary>
  public partial class EmployeeByJobClassPopupApplet : PopupSearchApplet
  {
    public Result InitView(string jobClassCode)
    {
      SaveStateValue("EmployeeByJobClass.Code", jobClassCode);
      return OpenPopup("/Resources/EmployeePopup.aspx");
    }

    protected override DBOperativeCollection HiddenFilters()
    {
      string code = GetStateValue("EmployeeByJobClass.Code") as string;
      var employees = EmployeeJobClasses.Paired("JobClassification", "Code", code, "Employee");
      var filters = new DBOperativeCollection();
      filters.Add(new IDOperativeByCommonID("", "Employee.EmployeeKey", ComparisonOperator.InListOfValues, employees));
      return filters;
    }
  }

  /// <summary>
  /// The job classes the employee of the id handed in holds (EmployeeJobClass rows); the grid
  /// state's key is the chosen class's code.
  /// </summary>
  public partial class JobClassForEmployeePopupApplet : PopupSearchApplet
  {
    public Result InitView(string employeeId)
    {
      SaveStateValue("JobClassForEmployee.Employee", employeeId);
      return OpenPopup("/Resources/JobClassPopup.aspx");
    }

    protected override DBOperativeCollection HiddenFilters()
    {
      string id = GetStateValue("JobClassForEmployee.Employee") as string;
      var classes = EmployeeJobClasses.Paired("Employee", "EmployeeID", id, "JobClassification");
      var filters = new DBOperativeCollection();
      filters.Add(new IDOperativeByCommonID("", "JobClassification." + DataStore.KeyOf("JobClassification"), ComparisonOperator.InListOfValues, classes));
      return filters;
    }
  }

  /// <summary>The contractors (contact identities with a contractor id), starting from the id given.</summary>
  public partial class ContractorLookupApplet : PopupSearchApplet
  {
    public Result InitView(string contractorId)
    {
      return OpenPopup("/Resources/ContractorLookup.aspx", "ebContractorId", contractorId);
    }

    protected override DBOperativeCollection HiddenFilters()
    {
      var filters = new DBOperativeCollection();
      filters.Add(new IDOperativeByCommonID("", "ContactIdentity.ContractorId", ComparisonOperator.IsNotNull, null));
      return filters;
    }

    public override Result SelectRecord() { return HandBack("ContactKey"); }

    /// <summary>Closes with no contractor chosen.</summary>
    public Result Cancel() { return CloseModalView(-1); }
  }

  /// <summary>The budget numbers, starting from the code given; the grid state holds the chosen one's Code.</summary>
  public partial class BudgetNumberPopupApplet : PopupSearchApplet
  {
    public Result InitView(string code)
    {
      return OpenPopup("/Resources/BudgetNumberPopup.aspx", "ebCode", code);
    }
  }
}
