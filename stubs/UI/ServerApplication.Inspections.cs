// Stand-in for the platform's application object (Welririx.UI.Web.Controls): the schema loader
// that the inspection lists build their one-table selects with.
using Welririx.Core.Data;

namespace Welririx.UI.Web.Controls
{
  public static partial class ServerApplication
  {
    /// <summary>A schema loader over the provider's tables.</summary>
    public static SchemaLoader GetSchemaLoader(DBProvider provider)
    {
      return new SchemaLoader(provider);
    }
  }
}
