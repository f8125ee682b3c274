// Stand-in for the platform's application object (Welririx.UI.Web.Controls.ServerApplication), for
// the asset info viewer: running one event handler on objects, the agency page extensions set up
// for a page class, and local strings filled with arguments.
using System;
using System.Linq;
using System.Reflection;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.UI.Web.Controls
{
  public static partial class ServerApplication
  {
    /// <summary>
    /// Runs the event handler of the key on the objects given: its MethodName names a public
    /// static method ("Namespace.Class.Method") that takes the objects; what it returns comes back
    /// in returnValue. A handler without a method answers nothing (null).
    /// </summary>
    public static Result InvokeSpecificEvent(int handlerKey, IAccessUser user, out object returnValue, params object[] args)
    {
      returnValue = null;
      var handler = new EventHandlerComponent { CurrentUser = user, HandlerKey = handlerKey };
      Result result = handler.LoadByKey();
      if (!result.IsSuccess || result.IsNoDataFound)
        return new Result(null, 1, ResultSeverity.Error, "No event handler " + handlerKey + ".");
      string method = handler.MethodName;
      if (string.IsNullOrEmpty(method))
        return Result.Success;
      int dot = method.LastIndexOf('.');
      Type type = dot > 0 ? ViewLoader.FindType(method.Substring(0, dot)) : null;
      object[] values = args ?? new object[0];
      MethodInfo m = type == null ? null : type.GetMethods(BindingFlags.Public | BindingFlags.Static)
        .FirstOrDefault(x => x.Name == method.Substring(dot + 1) && x.GetParameters().Length == values.Length);
      if (m == null)
        return new Result(null, 1, ResultSeverity.Error, "No method " + method + " for event handler " + handlerKey + ".");
      try
      {
        returnValue = m.Invoke(null, values);
      }
      catch (TargetInvocationException e)
      {
        return new Result(null, 1, ResultSeverity.Error, e.InnerException.Message);
      }
      return Result.Success;
    }

    /// <summary>
    /// The agency page extension set up for the page class (a row of AgencyPageExtension by
    /// ClassName); NoDataFound and no extension when there is none.
    /// </summary>
    public static Result GetPageExtension(string className, ref AgencyPageExtension extension)
    {
      extension = null;
      StoreRow row = DataStore.HasTable("AgencyPageExtension")
        ? DataStore.Table("AgencyPageExtension").FirstOrDefault(r => Converter.CastToString(DataStore.Get(r, "ClassName")) == className)
        : null;
      if (row == null)
        return Result.NoDataFound;
      extension = new AgencyPageExtension
      {
        ClassName = className,
        AppletMoniker = Converter.CastToString(DataStore.Get(row, "AppletMoniker")),
        ChildMoniker = Converter.CastToString(DataStore.Get(row, "ChildMoniker")),
        Title = Converter.CastToString(DataStore.Get(row, "Title")),
        ParentCompListID = Converter.CastToString(DataStore.Get(row, "ParentCompListID"))
      };
      return Result.Success;
    }

    public partial class StringTable
    {
      /// <summary>The owner's text for the key, with {0}, {1}, ... filled from the arguments.</summary>
      public string LoadLocalString(string key, object owner, params string[] args)
      {
        string text = null;
        LoadLocalString(ref text, owner, key, args);
        return text;
      }
    }
  }
}
