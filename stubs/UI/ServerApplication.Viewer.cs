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
