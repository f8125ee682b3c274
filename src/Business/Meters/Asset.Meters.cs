using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  public partial interface IAsset
  {
    /// <summary>The asset's record of its type's own component (e.g. the vehicle), loaded by the asset's key; the asset itself when the type has no other.</summary>
    IComponent Detail { get; }
  }

  public partial class Asset
  {
    public IComponent Detail
    {
      get
      {
        IAssetType type = AssetType;
        string moniker = type.ComponentMoniker;
        if (string.IsNullOrEmpty(moniker) && type.AssetType > NullDefault.IntDefault)
        {
          type.LoadByKey();
          moniker = type.ComponentMoniker;
        }
        Type detailType = string.IsNullOrEmpty(moniker) ? null : AppDomain.CurrentDomain.GetAssemblies()
          .Select(a => a.GetType(moniker)).FirstOrDefault(t => t != null);
        if (detailType == null || detailType == GetType() || !typeof(IComponent).IsAssignableFrom(detailType) || detailType.IsAbstract)
          return this;
        var detail = (IComponent) Activator.CreateInstance(detailType);
        detail.CurrentUser = CurrentUser;
        detail.SetProperty("AssetKey", AssetKey);
        detail.LoadByKey();
        return detail;
      }
    }
  }
}
