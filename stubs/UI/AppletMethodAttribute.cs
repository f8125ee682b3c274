// Stand-in for the platform's applet method mark (Welririx.UI.Web): a public applet method that
// the browser may call by name.
using System;

namespace Welririx.UI.Web
{
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class AppletMethodAttribute : Attribute
  {
  }
}
