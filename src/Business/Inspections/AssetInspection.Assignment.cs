using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Resources;

namespace Welririx.AssetManagement
{
  /// <summary>Who an inspection is assigned to: an employee, whose key the record holds.</summary>
  public partial interface IAssetInspection
  {
    IEmployee AssignedTo { get; }
  }

  public partial class AssetInspection
  {
    /// <summary>The employee; setting its EmployeeID points the inspection at that employee when stored.</summary>
    public IEmployee AssignedTo { get { return Ref<Employee>("AssignedTo"); } }
  }
}

namespace Welririx.AssetManagement
{
  public partial class AssetInspection
  {
    /// <summary>Loads the record by what identifies it: its asset type, source and inspection number (or its key).</summary>
    public override Result LoadByID()
    {
      return Load();
    }
  }
}
