using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>A named group of assets; known by its key or by its group id.</summary>
  public partial interface IAssetGroup : IComponent
  {
    int GroupKey { get; set; }
    string AssetGroupID { get; set; }
    /// <summary>Loads the group of the id it holds; NoDataFound when there is none.</summary>
    new Result LoadByID();
  }

  public partial class AssetGroup : DataComponent, IAssetGroup
  {
    public AssetGroup() : base("AssetGroup", "GroupKey")
    {
    }

    public int GroupKey { get { return KeyValue; } set { KeyValue = value; } }
    public string AssetGroupID { get { return Get<string>("AssetGroupID"); } set { SetValue("AssetGroupID", value); } }

    public new Result LoadByID()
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
