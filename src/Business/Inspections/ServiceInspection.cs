using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// A service inspection of an asset, as an asset type's inspection table holds it: its number,
  /// inspection type, asset, dates and comments.
  /// </summary>
  public partial class ServiceInspection : DataComponent
  {
    public ServiceInspection() : base("ServiceInspection", "InspectionNumber")
    {
    }

    public int InspectionNumber
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    /// <summary>The inspection type; one set becomes the type the inspection refers to.</summary>
    public ServiceInspectionType InspectionType
    {
      get { return Ref<ServiceInspectionType>("InspectionType"); }
      set { SetRef("InspectionType", value); }
    }

    public Asset Asset
    {
      get { return Ref<Asset>("Asset"); }
      set { SetRef("Asset", value); }
    }

    public DateTime InitiatedDateTime
    {
      get { return Get<DateTime>("InitiatedDateTime"); }
      set { SetValue("InitiatedDateTime", value); }
    }

    public DateTime CompletedDateTime
    {
      get { return Get<DateTime>("CompletedDateTime"); }
      set { SetValue("CompletedDateTime", value); }
    }

    public string Comments
    {
      get { return Get<string>("Comments"); }
      set { SetValue("Comments", value); }
    }
  }

  public partial class ServiceInspectionCollection : DataComponentCollection<ServiceInspection>
  {
    /// <summary>The group schedule whose inspections Load reads; 0 for all inspections.</summary>
    public int GroupInspectionSchedule { get; set; }
    /// <summary>The asset whose inspections Load reads (the info viewer's filter); 0 for all assets.</summary>
    public int Asset { get; set; }

    public override Result Load()
    {
      int schedule = GroupInspectionSchedule;
      int asset = Asset;
      Result result = LoadWhere(row => (schedule <= 0 || Converter.CastToInt(DataStore.Get(row, "GroupInspectionSchedule")) == schedule)
        && (asset <= 0 || Converter.CastToInt(DataStore.Get(row, "Asset")) == asset));
      SortItems();
      return result;
    }
  }

  /// <summary>
  /// A kind of service inspection of an asset type (a code with a description). Its table is
  /// named like the inspection's column that refers to it, so common ids such as
  /// "ServiceInspection.InspectionType.InspectionType" follow it.
  /// </summary>
  public partial class ServiceInspectionType : DataComponent
  {
    public ServiceInspectionType() : base("InspectionType", "InspectionTypeKey")
    {
    }

    public int InspectionTypeKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    /// <summary>The type's code.</summary>
    public string InspectionType
    {
      get { return Get<string>("InspectionType"); }
      set { SetValue("InspectionType", value); }
    }

    public string Description
    {
      get { return Get<string>("Description"); }
      set { SetValue("Description", value); }
    }
  }

  public partial class ServiceInspectionTypeCollection : DataComponentCollection<ServiceInspectionType>
  {
  }
}
