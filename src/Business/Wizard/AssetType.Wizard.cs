using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  /// <summary>What the network browser reads of an asset type: the icon of its nodes.</summary>
  public partial interface IAssetType
  {
    IAssetTypeBrowserNode BrowserNode { get; }
  }

  /// <summary>How the browsers show an asset of a type.</summary>
  public interface IAssetTypeBrowserNode
  {
    /// <summary>The icon of the type's tree nodes (the TreeIcon column); "" when none is set.</summary>
    string TreeIcon { get; }
  }

  public partial class AssetType
  {
    public IAssetTypeBrowserNode BrowserNode { get { return new Node(Get<string>("TreeIcon") ?? ""); } }

    class Node : IAssetTypeBrowserNode
    {
      public Node(string icon) { TreeIcon = icon; }
      public string TreeIcon { get; private set; }
    }
  }
}
