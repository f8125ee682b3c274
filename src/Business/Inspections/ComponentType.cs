using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.AgencyDefined
{
  /// <summary>
  /// A kind of component of assets (a code with a description), which an inspection observation
  /// may name; the component type search lists them and hands back the chosen code.
  /// </summary>
  public partial class ComponentType : DataComponent
  {
    public ComponentType() : base("ComponentType", "ComponentTypeKey")
    {
    }

    public int ComponentTypeKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public string Code
    {
      get { return Get<string>("Code"); }
      set { SetValue("Code", value); }
    }

    public string Description
    {
      get { return Get<string>("Description"); }
      set { SetValue("Description", value); }
    }
  }
}

namespace Welririx.AssetManagement
{
  /// <summary>A component type whose components an inspection type inspects.</summary>
  public partial class InspectionTypeComponentType : DataComponent
  {
    public InspectionTypeComponentType() : base("InspectionTypeComponentType", "InspectionTypeComponentTypeKey")
    {
    }

    public int InspectionTypeComponentTypeKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public ServiceInspectionType InspectionType { get { return Ref<ServiceInspectionType>("InspectionType"); } }
    public AgencyDefined.ComponentType ComponentType { get { return Ref<AgencyDefined.ComponentType>("ComponentType"); } }
  }

  public partial class InspectionTypeComponentTypeCollection : DataComponentCollection<InspectionTypeComponentType>
  {
    /// <summary>The inspection type whose component types Load reads.</summary>
    public int InspectionType { get; set; }

    public override Result Load()
    {
      int type = InspectionType;
      return LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "InspectionType")) == type);
    }
  }

  public partial class ServiceInspectionType
  {
    /// <summary>The component types the type inspects.</summary>
    public InspectionTypeComponentTypeCollection ComponentTypes
    {
      get
      {
        var types = new InspectionTypeComponentTypeCollection { CurrentUser = CurrentUser, InspectionType = InspectionTypeKey };
        types.Load();
        return types;
      }
    }
  }

  /// <summary>The component types of a service inspection type, in the type setup's detail pane.</summary>
  public class ServiceInspectionTypeCompInfoApplet : AssetServiceInspCompInfoApplet
  {
    protected override string m_MON_SERVTYPES { get { return "Welririx.AssetManagement.InspectionTypeComponentType"; } }

    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      CompList.Add("Welririx.AssetManagement.ServiceInspectionType", m_CL_SERVINSPTYPE);
      return result;
    }
  }
}

namespace Welririx.AssetManagement.Water
{
  /// <summary>The component type search of the water main's inspection observations.</summary>
  public class WaterMainCompTypeSearchApplet : AssetCompTypeSearchApplet
  {
    protected override string m_MONIKER { get { return "Welririx.AssetManagement.AgencyDefined.ComponentType"; } }
    protected override string m_BIND { get { return "ComponentType"; } }
  }
}
