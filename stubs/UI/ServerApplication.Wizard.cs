// Stand-in for the platform application (Welririx.UI.Web.Controls.ServerApplication), for the
// asset wizard: the page extensions of class names (from the store's AgencyPageExtension table)
// and running one event handler by key (its method, "Namespace.Class.Method", found among the
// loaded classes and called with the argument).
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;

namespace Welririx.UI.Web.Controls
{
  public static partial class ServerApplication
  {
    /// <summary>
    /// A new collection with the page extension of each class name, in the order given; an error
    /// when a class name has no page extension.
    /// </summary>
    public static Result GetPageExtensionCollection(ArrayList classNames, ref AgencyPageExtensionColl extensions)
    {
      extensions = new AgencyPageExtensionColl();
      foreach (object name in classNames)
      {
        string className = Converter.CastToString(name);
        StoreRow row = DataStore.Table("AgencyPageExtension").FirstOrDefault(r =>
          string.Equals(Converter.CastToString(DataStore.Get(r, "ClassName")), className, StringComparison.OrdinalIgnoreCase));
        if (row == null)
          return new Result(null, 1, ResultSeverity.Error, "No page extension " + className + ".");
        extensions.Add(new AgencyPageExtension
        {
          ClassName = className,
          AppletMoniker = Converter.CastToString(DataStore.Get(row, "AppletMoniker")),
          ChildMoniker = Converter.CastToString(DataStore.Get(row, "ChildMoniker")),
          Title = Converter.CastToString(DataStore.Get(row, "Title"))
        });
      }
      return Result.Success;
    }

    /// <summary>
    /// Runs the event handler of the key: its MethodName names a public static method
    /// ("Namespace.Class.Method") that takes the argument (and optionally the user first); its
    /// return value comes back in returnValue. An error when the handler or its method is missing.
    /// </summary>
    public static Result InvokeSpecificEvent(int handlerKey, IAccessUser user, out object returnValue, object argument)
    {
      returnValue = null;
      StoreRow handler = DataStore.Find("EventHandler", "HandlerKey", handlerKey);
      if (handler == null)
        return new Result(null, 1, ResultSeverity.Error, "No event handler " + handlerKey + ".");
      string method = Converter.CastToString(DataStore.Get(handler, "MethodName")) ?? "";
      int dot = method.LastIndexOf('.');
      Type type = dot <= 0 ? null : ViewLoader.FindType(method.Substring(0, dot));
      MethodInfo m = type == null ? null : type.GetMethods(BindingFlags.Public | BindingFlags.Static)
        .FirstOrDefault(x => x.Name == method.Substring(dot + 1) && (x.GetParameters().Length == 1 || x.GetParameters().Length == 2));
      if (m == null)
        return new Result(null, 1, ResultSeverity.Error, "The event handler " + handlerKey + " has no method " + method + ".");
      object[] args = m.GetParameters().Length == 2 ? new object[] { user, argument } : new object[] { argument };
      try
      {
        returnValue = m.Invoke(null, args);
      }
      catch (TargetInvocationException e)
      {
        return new Result(null, 1, ResultSeverity.Error, (e.InnerException ?? e).Message);
      }
      return Result.Success;
    }
  }
}
