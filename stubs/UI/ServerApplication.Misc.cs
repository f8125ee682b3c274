// Stand-in for the platform's application object (Welririx.UI.Web.Controls.ServerApplication):
// where a component's coded column finds its
// values (the table a search popup lists them from).
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.UI.Web.Controls
{
  public static partial class ServerApplication
  {
    /// <summary>
    /// Where the values of a component's column path ("Class.Reference.Column") are kept: the
    /// column, the product family of the component (the moniker's part after "Welririx.") and the
    /// table the reference points to ("ClassReference" when the store has it, else the table the
    /// component's column refers to). NoDataFound for an unknown component.
    /// </summary>
    public static Result GetProductFamilyTableName(DBProvider provider, string moniker, string columnPath,
      ref string columnName, ref string searchAssemblyName, ref string searchTableName, ref bool multiForeignKey)
    {
      Type type = string.IsNullOrEmpty(moniker) ? null : ViewLoader.FindType(moniker);
      if (type == null || !typeof(DataComponent).IsAssignableFrom(type) || string.IsNullOrEmpty(columnPath))
        return Result.NoDataFound;
      string table = ((DataComponent) Activator.CreateInstance(type)).TableName;
      string[] parts = columnPath.Split('.');
      columnName = parts[parts.Length - 1];
      string reference = parts.Length > 1 ? parts[parts.Length - 2] : columnName;
      string owner = parts.Length > 2 && parts[0].Length > 0 ? parts[0] : table;
      searchTableName = DataStore.HasTable(owner + reference) ? owner + reference : DataStore.ReferencedTable(table, reference);
      string[] names = moniker.Split('.');
      searchAssemblyName = names.Length > 1 ? names[1] : names[0];
      multiForeignKey = false;
      return Result.Success;
    }
  }
}
