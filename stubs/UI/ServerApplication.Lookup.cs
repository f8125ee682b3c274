// Stand-in for the platform application's creation of a component by its interface
// (Welririx.UI.Web.Controls.ServerApplication): IAssetType gives the class AssetType of the same
// namespace; a database value read as a whole number.
using System;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;

namespace Welririx.UI.Web.Controls
{
  public static partial class ServerApplication
  {
    /// <summary>A value read from the database as a whole number; 0 for none.</summary>
    public static int GetInt(object value) { return Welririx.Core.Converter.CastToInt(value); }

    public static T NewComponent<T>() where T : class { return NewComponent<T>(null); }

    public static T NewComponent<T>(IAccessUser user) where T : class
    {
      Type t = typeof(T);
      string name = t.FullName;
      if (t.IsInterface && t.Name.Length > 1 && t.Name[0] == 'I' && char.IsUpper(t.Name[1]))
        name = t.Namespace + "." + t.Name.Substring(1);
      return (T) NewComponent(name, user);
    }
  }
}
