// Stand-in for the platform's application object (its type sits in Welririx.UI.Web.Controls, the
// namespace its users share): the site's folder, today's date, component creation by moniker and
// the local strings.
using System;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Localization;

namespace Welririx.UI.Web.Controls
{
  public static partial class ServerApplication
  {
    /// <summary>The site's folder, where the module's settings files are.</summary>
    public static string Path { get { return ViewLoader.WebRoot; } }

    public static DateTime GetDateToday() { return DateTime.Today; }
    public static DateTime GetDateNow() { return DateTime.Now; }

    /// <summary>A new component of the moniker's class; null when there is no such component.</summary>
    public static IComponent NewComponent(string moniker, IAccessUser user)
    {
      Type t = string.IsNullOrEmpty(moniker) ? null : ViewLoader.FindType(moniker);
      if (t == null || !typeof(IComponent).IsAssignableFrom(t))
        return null;
      var c = (IComponent) Activator.CreateInstance(t);
      c.CurrentUser = user;
      return c;
    }

    public static readonly StringTable Strings = new StringTable();

    /// <summary>The local strings, looked up for the owner's class.</summary>
    public partial class StringTable
    {
      public string LoadLocalString(string key, object owner)
      {
        return LocalStrings.Get(OwnerType(owner), key) ?? key;
      }

      /// <summary>The owner's text for the key, with {0}, {1}, ... filled from the arguments.</summary>
      public Result LoadLocalString(ref string text, object owner, string key, params string[] args)
      {
        text = LoadLocalString(key, owner);
        if (args != null && args.Length > 0)
          text = string.Format(text, args);
        return Result.Success;
      }

      static Type OwnerType(object owner)
      {
        return owner as Type ?? (owner == null ? null : owner.GetType());
      }
    }
  }
}

namespace Welririx.Core.ServerApplication
{
  /// <summary>The local strings as the platform's ServerApplication namespace serves them.</summary>
  public static partial class Strings
  {
    public static string LoadLocalString(string key, object owner)
    {
      return Welririx.UI.Web.Controls.ServerApplication.Strings.LoadLocalString(key, owner);
    }

    public static Result LoadLocalString(ref string text, object owner, string key, params string[] args)
    {
      return Welririx.UI.Web.Controls.ServerApplication.Strings.LoadLocalString(ref text, owner, key, args);
    }
  }
}
