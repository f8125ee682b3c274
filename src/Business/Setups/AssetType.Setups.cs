using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  public partial interface IAssetType
  {
    /// <summary>
    /// The code of the kind of component the type's assets are: the stored one, else the last part
    /// of the component's class name ("WaterMain").
    /// </summary>
    string ComponentTypeCode { get; set; }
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
  }
}
