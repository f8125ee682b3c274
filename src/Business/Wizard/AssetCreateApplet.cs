using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// The create-asset wizard for an asset type whose assets the plain Asset component holds: its
  /// create page is the module's shared add page (ids, description, associated assets, ...), where
  /// the wizard binds and refreshes its grids, then the finish page, which saves the asset and
  /// points the associated assets at it.
  /// </summary>
  public class AssetCreateApplet : AssetManagementApplet
  {
    const string ASSET = "Asset";

    protected override string m_ASSET { get { return ASSET; } }
    public override string CreatePageURL { get { return PagePath + "/../AssetManagementApplet/AssetAddPage.aspx"; } }
    public override string AddPageURL { get { return PagePath + "/AssetCreateFinish.aspx"; } }

    int TypeCode
    {
      get { return Converter.CastToInt(GetStateValue("_CreateType")); }
      set { SaveStateValue("_CreateType", value); }
    }

    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      CompList.Add("Welririx.AssetManagement.Asset", ASSET);
      return result;
    }

    /// <summary>Opens the wizard in its own window for assets of the type.</summary>
    public Result InitView(int assetType)
    {
      TypeCode = assetType;
      return InitView(false);
    }

    /// <summary>Opens the wizard on a copy of an asset, for assets of its type.</summary>
    public override Result InitView(IComponent oDupComp, IComponent oDupAssetComp)
    {
      TypeCode = ((IAsset) oDupAssetComp).AssetType.AssetType;
      return base.InitView(oDupComp, oDupAssetComp);
    }

    protected override Result InitialLoad()
    {
      return InitialLoad(TypeCode);
    }

    /// <summary>Saves the new asset of the type and makes the associated assets point at it.</summary>
    public Result OnAddingCompleted()
    {
      if (!ValidatePageControls())
        return Result.Success;
      IAsset asset = CompList.GetById<IAsset>(ASSET);
      asset.AssetType.AssetType = m_AssetCode;
      Result result = asset.Add();
      if (result.IsSuccess)
        result += UpdateAssocAssets(asset.AssetKey);
      if (result.IsSuccess)
        result += CloseView();
      return result;
    }
  }
}
