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

namespace Welririx.UI.Web.Controls
{
  using Welririx.Core;
  using Welririx.Core.AccessControl;
  using Welririx.Core.Business;

  // For inspection creation: the agency page extension of a class name, the specific event
  // handler that decides a condition, and the units of measure through the application object.
  public static partial class ServerApplication
  {
    /// <summary>
    /// The page extension whose applet is the class: set when the class is an applet the
    /// loaded assemblies hold, else left null with NoDataFound.
    /// </summary>
    public static Result GetPageExtension(string className, ref AgencyPageExtension extension)
    {
      extension = null;
      if (string.IsNullOrEmpty(className) || ViewLoader.FindType(className) == null)
        return Result.NoDataFound;
      extension = new AgencyPageExtension { ClassName = className, AppletMoniker = className };
      return Result.Success;
    }

    /// <summary>
    /// Runs the event handler of the key (a row of EventHandler) for the component. Handler code
    /// is not evaluated here (as raw SQL is not), so the answer stays null; NoDataFound when there
    /// is no such handler.
    /// </summary>
    public static Result InvokeSpecificEvent(int handlerKey, IAccessUser user, out object answer, IComponent component)
    {
      answer = null;
      return DataStore.Find("EventHandler", "HandlerKey", handlerKey) == null ? Result.NoDataFound : Result.Success;
    }

    /// <summary>The application's units of measure, as the application object hands them out.</summary>
    public static class UnitsOfMeasureConfig
    {
      public static Core.Configuration.LinearUnit GetLinearUnit(string name)
      {
        return Core.ServerApplication.UnitsOfMeasureConfig.GetLinearUnit(name);
      }
    }

    public partial class StringTable
    {
      /// <summary>Replaces the text by the shared string of the key; it stays when there is none.</summary>
      public Result LoadStringFromResourceFile(ref string text, string key, string resourceNamespace)
      {
        return Core.ServerApplication.Strings.LoadStringFromResourceFile(ref text, key, resourceNamespace, null);
      }
    }
  }
}

namespace Welririx.Core.ServerApplication
{
  public static partial class Strings
  {
    /// <summary>Replaces the text by the shared string of the key; it stays when there is none.</summary>
    public static Result LoadStringFromResourceFile(ref string text, string key, string resourceNamespace)
    {
      return LoadStringFromResourceFile(ref text, key, resourceNamespace, null);
    }
  }
}
