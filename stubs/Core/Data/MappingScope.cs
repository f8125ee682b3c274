// Stand-in for the web platform's mapping scope (Welririx.Core.Data.Mapping): how much of a
// component's child objects a collection load maps. The in-memory store loads whole rows, so the
// scope only travels with the load call.

namespace Welririx.Core.Data.Mapping
{
  public partial class MappingScope
  {
    public enum MappingScopeEnum
    {
      All,
      ReloadChildCollections
    }

    public MappingScope(MappingScopeEnum scope)
    {
      Scope = scope;
    }

    public MappingScopeEnum Scope { get; private set; }

    public static MappingScope All { get { return new MappingScope(MappingScopeEnum.All); } }
  }
}
