using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  public partial interface IAssetType
  {
    /// <summary>The short code of the kind of component the type's assets are (such as VEH or PEQ).</summary>
    string ComponentTypeCode { get; set; }
  }

  public partial class AssetType
  {
    public string ComponentTypeCode
    {
      get { return Get<string>("ComponentTypeCode"); }
      set { SetValue("ComponentTypeCode", value); }
    }
  }
}
