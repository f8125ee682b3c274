using Welririx.WorkManagement;

namespace Welririx.AssetManagement
{
  public partial interface IAsset
  {
    /// <summary>The work orders done on the asset.</summary>
    IWorkOrderCollection WorkOrders { get; }
  }

  public partial class Asset
  {
    private WorkOrderCollection m_WorkOrders;

    /// <summary>When the asset was installed, as failure statistics count from it.</summary>
    public System.DateTime InstalledDate
    {
      get { return Get<System.DateTime>("InstalledDate"); }
      set { SetValue("InstalledDate", value); }
    }

    public IWorkOrderCollection WorkOrders
    {
      get
      {
        if (m_WorkOrders == null || m_WorkOrders.Asset != AssetKey)
        {
          m_WorkOrders = new WorkOrderCollection();
          m_WorkOrders.CurrentUser = CurrentUser;
          m_WorkOrders.Asset = AssetKey;
          m_WorkOrders.Load();
        }
        return m_WorkOrders;
      }
    }
  }
}
