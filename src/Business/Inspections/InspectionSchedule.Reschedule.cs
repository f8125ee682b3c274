/*
 * Declares the group inspection component, a data component over the GroupInspection table whose
 * key its interface exposes.
 */
using System;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>The inspection of one asset that a group inspection schedule made.</summary>
  public partial interface IGroupInspection : IComponent
  {
    int GroupInspectionKey { get; set; }
  }

  public partial class GroupInspection : DataComponent, IGroupInspection
  {
    public GroupInspection() : base("GroupInspection", "GroupInspectionKey")
    {
    }

    /// <summary>
    /// Reads and writes the base's KeyValue, the key column named in the constructor.
    /// </summary>
    public int GroupInspectionKey { get { return KeyValue; } set { KeyValue = value; } }
  }
}
