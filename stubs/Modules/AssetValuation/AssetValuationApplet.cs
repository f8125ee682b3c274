// Stand-in for the Asset Valuation add-on's editor applet (Welririx.AssetManagement.AssetValuation):
// the separately licensed module that values assets is not here. This plain applet adds one
// valuation of an asset (its date and whether it is effective) so the module's valuation list runs.
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;

namespace Welririx.AssetManagement.AssetValuation
{
  public partial class AssetValuationApplet : ChildVisualApplet
  {
    const string m_VALUATION = "AssetValuation";
    int m_AssetKey = 1;

    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      CompList.Add("Welririx.AssetManagement.AssetValuation.AssetValuation", m_VALUATION);
      return result;
    }

    public Result InitView(object assetType, object assetKey)
    {
      m_AssetKey = Converter.CastToInt(assetKey);
      return OpenModalWindow(PagePath + "/AssetValuation/AssetValuationEdit.aspx", 400, 300, "Asset Valuation");
    }

    public Result OnSaveValuation()
    {
      if (!ValidatePageControls() || m_AssetKey <= 1)
        return Result.Success;
      IComponent valuation = CompList.GetByID(m_VALUATION);
      Result result = valuation.SetProperty("Asset.AssetKey", m_AssetKey);
      result += valuation.Add();
      if (result.IsSuccess)
        result += CloseModalView();
      return result;
    }
  }
}
