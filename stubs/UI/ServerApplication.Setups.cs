// Stand-in for the platform's application object (Welririx.UI.Web.Controls): the system
// configuration's culture, and components created by interface type or with a context.
using System;
using System.Globalization;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;

namespace Welririx.UI.Web.Controls
{
  public static partial class ServerApplication
  {
    public partial class SystemConfig
    {
      /// <summary>The site's culture: the culture the process runs in.</summary>
      public CultureInfo Culture { get { return CultureInfo.CurrentCulture; } }
    }

    /// <summary>Creates a component by moniker; the context is not used by the stand-in.</summary>
    public static IComponent NewComponent(string moniker, object context, IAccessUser user)
    {
      return NewComponent(moniker, user);
    }

  }
}
