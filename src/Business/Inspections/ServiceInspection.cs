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

    public ServiceInspectionType InspectionType { get { return Ref<ServiceInspectionType>("InspectionType"); } }
    public Asset Asset { get { return Ref<Asset>("Asset"); } }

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
    public override Result Load()
    {
      return LoadWhere(row => true);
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
}
