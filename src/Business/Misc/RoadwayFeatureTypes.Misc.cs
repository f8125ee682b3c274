using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.AssetManagement.Roadway
{
  /// <summary>An asset type that may stand on roadways, keyed by its asset type code.</summary>
  public partial interface IAssetType : IComponent
  {
    int AssetTypeKey { get; set; }
    /// <summary>The module's asset type of the key.</summary>
    Welririx.AssetManagement.IAssetType AssetTypeKey_Reference { get; }
  }

  public partial class AssetType : DataComponent, IAssetType
  {
    public AssetType() : base("RoadwayAssetType", "AssetTypeKey") { }
    public int AssetTypeKey { get { return KeyValue; } set { KeyValue = value; } }
    public Welririx.AssetManagement.IAssetType AssetTypeKey_Reference { get { return Ref<Welririx.AssetManagement.AssetType>("AssetTypeKey"); } }
  }

  /// <summary>A kind of roadway attribute, known by its code.</summary>
  public partial interface IAttributeType : IComponent
  {
    int AttributeTypeKey { get; set; }
    string Code { get; }
  }

  public partial class AttributeType : DataComponent, IAttributeType
  {
    public AttributeType() : base("AttributeType", "AttributeTypeKey") { }
    public int AttributeTypeKey { get { return KeyValue; } set { KeyValue = value; } }
    public string Code { get { return Get<string>("Code"); } }
  }

  /// <summary>A kind of roadway marking, known by its code.</summary>
  public partial interface IMarkingType : IComponent
  {
    int MarkingKey { get; set; }
    string Code { get; }
  }

  public partial class MarkingType : DataComponent, IMarkingType
  {
    public MarkingType() : base("MarkingType", "MarkingKey") { }
    public int MarkingKey { get { return KeyValue; } set { KeyValue = value; } }
    public string Code { get { return Get<string>("Code"); } }
  }

  /// <summary>A kind of roadway element, known by its code.</summary>
  public partial interface IElementType : IComponent
  {
    int ElementKey { get; set; }
    string Code { get; }
  }

  public partial class ElementType : DataComponent, IElementType
  {
    public ElementType() : base("ElementType", "ElementKey") { }
    public int ElementKey { get { return KeyValue; } set { KeyValue = value; } }
    public string Code { get { return Get<string>("Code"); } }
  }

  /// <summary>A kind of roadway lane, known by its code.</summary>
  public partial interface ILaneType : IComponent
  {
    int LaneKey { get; set; }
    string Code { get; }
  }

  public partial class LaneType : DataComponent, ILaneType
  {
    public LaneType() : base("LaneType", "LaneKey") { }
    public int LaneKey { get { return KeyValue; } set { KeyValue = value; } }
    public string Code { get { return Get<string>("Code"); } }
  }
}
