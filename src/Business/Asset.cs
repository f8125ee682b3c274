using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// An asset of any type; its warranties and other detail records hang off its key.
  /// </summary>
  public partial interface IAsset : IComponent
  {
    int AssetKey { get; set; }
    IAssetWarrantyCollection Warranties { get; }
    Result LoadByKey();
  }

  public partial class Asset : DataComponent, IAsset
  {
    private AssetWarrantyCollection m_Warranties;

    public Asset() : base("Asset", "AssetKey")
    {
    }

    public int AssetKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    /// <summary>
    /// The warranties stored for the asset, loaded when first asked for after a key change.
    /// </summary>
    public IAssetWarrantyCollection Warranties
    {
      get
      {
        if (m_Warranties == null || m_Warranties.Asset != AssetKey)
        {
          m_Warranties = new AssetWarrantyCollection();
          m_Warranties.CurrentUser = CurrentUser;
          m_Warranties.Asset = AssetKey;
          m_Warranties.Load();
        }
        return m_Warranties;
      }
    }

    protected override void OnLoaded()
    {
      m_Warranties = null;
    }
  }
}
