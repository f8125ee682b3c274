// Stand-in for the platform's application object (Welririx.UI.Web.Controls.ServerApplication),
// for the inspection update viewer: running one event handler for a component, finding a page
// extension's class, and the configured units of measure.
using System;
using System.Reflection;
using Welririx.Core;
using Welririx.Core.AccessControl;

namespace Welririx.UI.Web.Controls
{
  public static partial class ServerApplication
  {
    /// <summary>
    /// Runs the event handler of the key for the arguments: its method name names a public static
    /// method ("Namespace.Class.Method") of the loaded assemblies, whose return value is handed
    /// back; a handler with no such method but with code has its code evaluated as a formula over
    /// the arguments (event maintenance). A handler that is not there or cannot be run fails.
    /// </summary>
    public static Result InvokeSpecificEvent(int handlerKey, IAccessUser user, out object returnValue, params object[] args)
    {
      returnValue = null;
      var handler = new EventHandlerComponent { CurrentUser = user, HandlerKey = handlerKey };
      Result result = handler.LoadByKey();
      if (!result.IsSuccess || result.IsNoDataFound)
        return new Result(null, 1, ResultSeverity.Error, "No event handler " + handlerKey + ".");
      string name = handler.MethodName ?? "";
      int dot = name.LastIndexOf('.');
      Type type = dot > 0 ? ViewLoader.FindType(name.Substring(0, dot)) : null;
      MethodInfo method = type == null ? null : type.GetMethod(name.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static);
      if (method == null && !string.IsNullOrEmpty(handler.Code))
        return Welririx.EventMaintenance.HandlerFormula.Evaluate(handler.Code, args, out returnValue);
      if (method == null)
        return new Result(null, 1, ResultSeverity.Error, "The event handler " + handler.HandlerDisplayName + " cannot be run.");
      returnValue = method.Invoke(null, method.GetParameters().Length == 0 ? new object[0] : new object[] { args });
      return Result.Success;
    }
  }
}
