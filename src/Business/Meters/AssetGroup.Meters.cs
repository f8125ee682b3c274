using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  public partial class AssetGroup
  {
    /// <summary>Loads the group of the id it holds; NoDataFound when there is none.</summary>
    public override Result LoadByID()
    {
      string id = AssetGroupID;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r => Converter.CastToString(DataStore.Get(r, "AssetGroupID")) == id);
      if (string.IsNullOrEmpty(id) || row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }
}
