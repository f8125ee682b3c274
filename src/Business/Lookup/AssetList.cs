using System.Collections.Generic;
using System.Linq;
using Welririx.Core;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// A list of asset types that a lookup or asset control offers: a named list ("AllAssets" for
  /// every type) or the types given by code.
  /// </summary>
  public partial interface IAssetList
  {
    /// <summary>The list's name; "AllAssets" lists every type.</summary>
    string ListId { get; set; }
    /// <summary>Type codes the list holds besides the named list's.</summary>
    List<int> AdditionalTypeIds { get; }
    /// <summary>The asset types of the list, in code order.</summary>
    IAssetTypeCollection CreateAssetTypeList();
  }

  public partial class AssetList : IAssetList
  {
    public const string AllAssets = "AllAssets";

    public AssetList()
    {
      AdditionalTypeIds = new List<int>();
    }

    public string ListId { get; set; }
    public List<int> AdditionalTypeIds { get; private set; }

    public IAssetTypeCollection CreateAssetTypeList()
    {
      var types = Welririx.UI.Web.Controls.ServerApplication.NewComponent<AssetTypeCollection>();
      types.Load();
      if (ListId != AllAssets)
      {
        // A named list other than all assets is an asset type's list of types: the types whose
        // AssetTypeList names it.
        var codes = new HashSet<int>(AdditionalTypeIds);
        string list = ListId;
        types.Keep(t => codes.Contains(t.AssetTypeCode)
          || (!string.IsNullOrEmpty(list) && t.AssetTypeConfiguration.AssetTypeListId == list));
      }
      return types;
    }
  }

  public partial class AssetTypeCollection
  {
    /// <summary>Keeps only the types that meet the condition.</summary>
    internal void Keep(System.Func<AssetType, bool> condition)
    {
      Items.RemoveAll(t => !condition(t));
    }
  }
}
