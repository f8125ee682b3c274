using Welririx.Core.Business;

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

namespace Welririx.AssetManagement.Water
{
  /// <summary>The component type search of the water main's inspection observations.</summary>
  public class WaterMainCompTypeSearchApplet : AssetCompTypeSearchApplet
  {
    protected override string m_MONIKER { get { return "Welririx.AssetManagement.AgencyDefined.ComponentType"; } }
    protected override string m_BIND { get { return "ComponentType"; } }
  }
}
