// Stand-in for the Customer Service module's service requests (Welririx.CRM), for the asset info
// viewer: whether a request is resolved, and an asset's requests (all of them in a given order, or
// its most recent ones).
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.CRM
{
  public partial interface IServiceRequest
  {
    /// <summary>A request is resolved once it has a resolved date.</summary>
    bool IsResolved { get; }
  }

  public partial class ServiceRequest
  {
    public bool IsResolved { get { return ResolvedDateTime > NullDefault.DateTimeDefault; } }
  }

  public partial interface IServiceRequestCollection
  {
    /// <summary>The asset whose requests Load loads (all requests when not set).</summary>
    int Asset { get; set; }
    /// <summary>Loads the requests of the asset set, in the order SetOrderBy gave.</summary>
    new Result Load();
    /// <summary>Loads at most count of the asset's requests, the latest initiated first; NoDataFound when none.</summary>
    Result GetRecentServiceRequests(IComponent asset, int count);
  }

  public partial class ServiceRequestCollection
  {
    public int Asset { get; set; }

    Result IServiceRequestCollection.Load()
    {
      int asset = Asset;
      Result result = LoadWhere(row => asset <= 0 || Converter.CastToInt(DataStore.Get(row, "Asset")) == asset);
      SortItems();
      return result;
    }

    public Result GetRecentServiceRequests(IComponent asset, int count)
    {
      int key = asset == null ? 0 : Converter.CastToInt(asset.GetProperty("AssetKey"));
      LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "Asset")) == key);
      var recent = Items.OrderByDescending(r => r.InitiatedDateTime).Take(count).ToList();
      Items.Clear();
      Items.AddRange(recent);
      return Items.Count == 0 ? Result.NoDataFound : Result.Success;
    }
  }
}
