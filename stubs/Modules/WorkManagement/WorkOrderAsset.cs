// Stand-in for the Work Management module's view of a work order's asset (Welririx.WorkManagement):
// the asset a work order is for, by its key in the store's Asset table, with the asset's type code.
// A key set on a work order's asset goes into the work order's Asset column; a plain key converts
// to it, so an order's asset can be set from a key as well.
using System;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.WorkManagement
{
  public partial class WorkOrderAsset : DataComponent
  {
    Action<int> m_KeyChanged;

    public WorkOrderAsset() : base("Asset", "AssetKey") { }

    public int AssetKey
    {
      get { return KeyValue; }
      set
      {
        KeyValue = value;
        if (m_KeyChanged != null) m_KeyChanged(value);
      }
    }

    /// <summary>The code of the asset's type.</summary>
    public int AssetType { get { return Get<int>("AssetType"); } }

    /// <summary>The asset of a work order: loaded when it has a key, its key changes kept by the order.</summary>
    internal static WorkOrderAsset Of(int key, Action<int> keyChanged)
    {
      var asset = new WorkOrderAsset();
      asset.KeyValue = key;
      if (key > 0) asset.LoadByKey();
      asset.m_KeyChanged = keyChanged;
      return asset;
    }

    public static implicit operator WorkOrderAsset(int key)
    {
      return Of(key, null);
    }

    public override string ToString() { return AssetKey.ToString(); }
  }
}
