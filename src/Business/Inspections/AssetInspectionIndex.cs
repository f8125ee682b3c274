using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>What the inspection screens add to an inspection index: its description.</summary>
  public partial interface IAssetInspectionIndex
  {
    string IndexDescription { get; set; }
  }

  public partial interface IAssetInspectionIndexCollection
  {
    Result Load(DBOperativeCollection operatives);
  }

  public partial class AssetInspectionIndex
  {
    /// <summary>Loads the index of the key when one is set, else the asset type's index of the name.</summary>
    public override Result Load()
    {
      return InspectionIndexKey > 1 ? LoadByKey() : LoadByID();
    }

    public string IndexDescription
    {
      get { return Get<string>("IndexDescription"); }
      set { SetValue("IndexDescription", value); }
    }
  }
}
