using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// The info viewer of assets of the base type: opened with an asset's key (as the asset controls
  /// open a type's viewer), it loads the asset, opens the asset viewer page and fills it.
  /// </summary>
  public class AssetViewerApplet : AssetInfoViewerApplet
  {
    /// <summary>The wizard that creates a copy of the asset (Duplicate).</summary>
    protected override string m_APP_CREATEASSET { get { return "Welririx.AssetManagement.AssetCreateApplet"; } }

    /// <summary>The component the viewer's page shows and saves: the asset apart from the one the life history reads.</summary>
    const string BO_ViewerAsset = "ViewerAsset";

    public virtual Result InitView(int key)
    {
      // The asset is loaded as the info viewer loads it, without opening the type's viewer (this one) again.
      Result result = LoadAsset(key);
      if (!result.IsSuccess)
        return result;
      IAsset asset = CompList.GetById<IAsset>(BO_Asset);
      if (asset == null || asset.AssetKey <= 1)
        return new Result(this, 1, ResultSeverity.Error, "No asset " + key + ".");
      IAsset viewed = NewComponent<IAsset>();
      viewed.AssetKey = asset.AssetKey;
      CompList.Add(viewed, BO_ViewerAsset);
      result += viewed.LoadByKey() + InitInfoViewer(key, BO_ViewerAsset);
      m_AssetKey = asset.AssetKey;
      m_AssetCode = asset.AssetType.AssetType;
      return result + OpenWindow(PageUrl, Width, Height);
    }

    /// <summary>
    /// Opened as a type's viewer by the info viewer, with the asset's key and whether to show the
    /// next and previous buttons (or the info viewer's own parameter): it shows the asset.
    /// </summary>
    public virtual Result InitView(int key, object viewerParameter)
    {
      return InitView(key);
    }

    /// <summary>A page of the viewer is there (the viewer, a confirmation): it shows the asset loaded in InitView.</summary>
    protected override Result InitialLoad()
    {
      return InitialLoad(m_AssetKey, m_AssetCode);
    }
  }
}
