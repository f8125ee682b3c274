using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// A safety message shown to whoever makes an inspection of a type of an asset type: a
  /// message code (from the safety message code table), its text, its place in the list and when
  /// it expires.
  /// </summary>
  public partial interface IInspectionSafetyMessage : IComponent
  {
    int SafetyMessageKey { get; set; }
    int SortOrder { get; set; }
  }

  public partial interface IInspectionSafetyMessageCollection : IComponentCollection
  {
    Result Load(DBOperativeCollection operatives);
  }

  public partial class InspectionSafetyMessage : DataComponent, IInspectionSafetyMessage
  {
    public InspectionSafetyMessage() : base("InspectionSafetyMessage", "SafetyMessageKey")
    {
      DataStore.RegisterReference("InspectionSafetyMessage", "Code", "SafetyMessageCode");
    }

    public int SafetyMessageKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public IAssetType AssetType { get { return Ref<AssetType>("AssetType"); } }

    /// <summary>The inspection type's key in the asset type's inspection type table.</summary>
    public string InspectionType
    {
      get { return Get<string>("InspectionType"); }
      set { SetValue("InspectionType", value); }
    }

    /// <summary>"S" for service inspections.</summary>
    public string InspectionSource
    {
      get { return Get<string>("InspectionSource"); }
      set { SetValue("InspectionSource", value); }
    }

    public string Message
    {
      get { return Get<string>("Message"); }
      set { SetValue("Message", value); }
    }

    public int SortOrder
    {
      get { return Get<int>("SortOrder"); }
      set { SetValue("SortOrder", value); }
    }

    public DateTime ExpireDate
    {
      get { return Get<DateTime>("ExpireDate"); }
      set { SetValue("ExpireDate", value); }
    }
  }

  public partial class InspectionSafetyMessageCollection : DataComponentCollection<InspectionSafetyMessage>, IInspectionSafetyMessageCollection
  {
    public override Result Load()
    {
      return LoadWhere(row => true);
    }
  }
}
