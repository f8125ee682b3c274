/*
 * Holds an asset's safety messages as AssetDetail rows reached through SafetyMessages, and treats
 * a missing expire date and NullDefault.DateTimeDefault as the same thing. Load on one message is
 * redirected to LoadByKey, so the key must be set first.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>A safety message shown for an asset, in its sort order, until its expire date.</summary>
  public interface IAssetSafetyMessages : IComponent
  {
    int SafetyMessageKey { get; set; }
    IAsset Asset { get; }
    string SafetyMessage { get; set; }
    int SortOrder { get; set; }
    DateTime ExpireDate { get; set; }
  }

  public interface IAssetSafetyMessagesCollection : IAssetDetails
  {
  }

  public class AssetSafetyMessages : AssetDetail, IAssetSafetyMessages
  {
    public AssetSafetyMessages() : base("AssetSafetyMessages", "SafetyMessageKey")
    {
    }

    public int SafetyMessageKey { get { return KeyValue; } set { KeyValue = value; } }
    public string SafetyMessage { get { return Get<string>("SafetyMessage"); } set { SetValue("SafetyMessage", value); } }
    public int SortOrder { get { return Get<int>("SortOrder"); } set { SetValue("SortOrder", value); } }

    public DateTime ExpireDate
    {
      get
      {
        object v = GetValue("ExpireDate");
        // Any other stored value goes through Converter.ConvertToType before the cast to DateTime.
        return v == null || v is DBNull ? NullDefault.DateTimeDefault : (DateTime) Converter.ConvertToType(v, typeof(DateTime));
      }
      // Setting NullDefault.DateTimeDefault stores null, and the getter turns null or DBNull back
      // into it, so the default round-trips as an empty column. The cast to object gives both
      // branches of the conditional one type.
      set { SetValue("ExpireDate", value == NullDefault.DateTimeDefault ? null : (object) value); }
    }

    /// <summary>Loads the message of the key set.</summary>
    public override Result Load()
    {
      return LoadByKey();
    }
  }

  public class AssetSafetyMessagesCollection : AssetDetailCollection<AssetSafetyMessages>, IAssetSafetyMessagesCollection
  {
  }

  public partial interface IAsset
  {
    IAssetSafetyMessagesCollection SafetyMessages { get; }
  }

  public partial class Asset
  {
    public IAssetSafetyMessagesCollection SafetyMessages { get { return Details<AssetSafetyMessagesCollection>(); } }
  }
}
