using Welririx.Core;
using Welririx.UI.Web.Controls.LinearAsset;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// The linear viewer of an asset whose record the plain Asset component holds: opened with the
  /// asset's key, its window shows the asset and the ruler view in a container, where the viewer
  /// swaps its view again with the centre and zoom it keeps.
  /// </summary>
  public class AssetLinearViewerApplet : LinearAssetViewerApplet
  {
    const string ASSET = "Asset";
    const string CONTAINER = "uccLinearViewer";

    protected override string PageUrl { get { return PagePath + "/../AssetManagementApplet/AssetLinearViewer.ascx"; } }
    protected override string GetViewerControlId() { return GetDecoratedName(CONTAINER) + "_LinearAssetViewer1"; }
    protected override string GetContainerControlId() { return CONTAINER; }
    protected override string GetAssetMoniker() { return "Welririx.AssetManagement.Asset"; }

    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      CompList.Add(GetAssetMoniker(), ASSET);
      return result;
    }

    /// <summary>Opens the viewer's window on the asset of the key.</summary>
    public Result InitView(int key)
    {
      IAsset asset = CompList.GetById<IAsset>(ASSET);
      asset.AssetKey = key;
      Result result = asset.LoadByKey();
      if (!result.IsSuccess || result.IsNoDataFound)
        return new Result(this, 1, ResultSeverity.Error, "No asset " + key + ".");
      return OpenWindow(PagePath + "/../AssetManagementApplet/AssetLinearViewer.aspx", 800, 400);
    }

    /// <summary>The window's first load puts the viewer's view in its container.</summary>
    protected override Result InitialLoad()
    {
      return RefreshLinearViewer();
    }

    /// <summary>Shows the zoom the viewer is given.</summary>
    protected override Result InitializeViewer(LinearAssetViewer viewer)
    {
      return SetControlValue(GetDecoratedName(CONTAINER) + "_ebPixelsPerUnit", GetStateValue("PixelsPerUnit"));
    }
  }
}
