using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using System.Linq;

namespace Welririx.AssetManagement
{
  public partial interface IAssetType
  {
    /// <summary>
    /// The code of the kind of component the type's assets are: the stored one, else the last part
    /// of the component's class name ("WaterMain").
    /// </summary>
    string ComponentTypeCode { get; set; }
    /// <summary>The class of the component that keeps the condition index history of the type's assets.</summary>
    string IndexHistoryComponentMoniker { get; }
    /// <summary>Loads the first type that matches the operatives; NoDataFound when none does.</summary>
    Result Load(DBOperativeCollection operatives);
  }

  public partial class AssetType
  {
    public string ComponentTypeCode
    {
      get
      {
        string code = Get<string>("ComponentTypeCode");
        string moniker = ComponentMoniker ?? "";
        return !string.IsNullOrEmpty(code) ? code : moniker.Substring(moniker.LastIndexOf('.') + 1);
      }
      set { SetValue("ComponentTypeCode", value); }
    }

    /// <summary>The module keeps the index history of all types in one table.</summary>
    public string IndexHistoryComponentMoniker
    {
      get { return typeof(AssetIndexHistory).FullName; }
    }

    public Result Load(DBOperativeCollection operatives)
    {
      StoreRow row = Query.Select(TableName, operatives).FirstOrDefault();
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }
}
