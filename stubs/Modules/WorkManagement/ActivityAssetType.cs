// Stand-in for the Work Management module's activity asset types (Welririx.WorkManagement): the
// asset types an activity may be done on; an activity with none may be done on any type.
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.WorkManagement
{
  /// <summary>An asset type as Work Management knows it: by its code.</summary>
  public partial class ActivityAssetTypeCode
  {
    public int AssetType { get; set; }
  }

  public partial interface IActivityAssetType : IComponent
  {
    ActivityAssetTypeCode AssetType { get; }
  }

  public partial class ActivityAssetType : DataComponent, IActivityAssetType
  {
    public ActivityAssetType() : base("ActivityAssetType", "ActivityAssetTypeKey") { }

    public ActivityAssetTypeCode AssetType
    {
      get { return new ActivityAssetTypeCode { AssetType = Get<int>("AssetType") }; }
    }
  }

  public partial interface IActivityAssetTypeCollection : IComponentCollection
  {
    /// <summary>The key of the activity whose asset types the collection loads.</summary>
    int Activity { get; set; }
  }

  public partial class ActivityAssetTypeCollection : DataComponentCollection<ActivityAssetType>, IActivityAssetTypeCollection
  {
    public int Activity { get; set; }

    public override Result Load()
    {
      int activity = Activity;
      return LoadWhere(r => Converter.CastToInt(DataStore.Get(r, "Activity")) == activity);
    }
  }
}
