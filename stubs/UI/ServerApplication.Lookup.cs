// Stand-in for the platform application's creation of a component by its interface
// (Welririx.UI.Web.Controls.ServerApplication): IAssetType gives the class AssetType of the same
// namespace, made for the requesting user when no user is given; a database value read as a whole
// number; a service resolved by its interface (the class of the same name without the I); the
// system settings the asset lookup reads.
using System;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;

namespace Welririx.UI.Web.Controls
{
  public static partial class ServerApplication
  {
    /// <summary>A value read from the database as a whole number; 0 for none.</summary>
    public static int GetInt(object value) { return Welririx.Core.Converter.CastToInt(value); }

    /// <summary>The signed-in user of the requests in progress, as the platform knows it from the request.</summary>
    internal static IAccessUser RequestUser { get; set; }

    /// <summary>A component of the requesting user, as one an applet makes.</summary>
    public static T NewComponent<T>() where T : class { return NewComponent<T>(RequestUser); }

    public static T NewComponent<T>(IAccessUser user) where T : class
    {
      Type t = typeof(T);
      string name = t.FullName;
      if (t.IsInterface && t.Name.Length > 1 && t.Name[0] == 'I' && char.IsUpper(t.Name[1]))
        name = t.Namespace + "." + t.Name.Substring(1);
      return (T) NewComponent(name, user);
    }
  
    /// <summary>The service that implements the interface: a new instance of its class.</summary>
    public static T Resolve<T>() where T : class
    {
      Type t = typeof(T);
      string name = t.FullName;
      if (t.IsInterface && t.Name.Length > 1 && t.Name[0] == 'I' && char.IsUpper(t.Name[1]))
        name = t.Namespace + "." + t.Name.Substring(1);
      Type impl = ViewLoader.FindType(name);
      if (impl == null)
        throw new TypeLoadException("No service " + name);
      return (T) Activator.CreateInstance(impl);
    }

    public partial class SystemConfig
    {
      int m_MaximumUnPagedLookups = 1000;
      readonly SystemConfigFile m_Config = new SystemConfigFile();

      /// <summary>The most records a lookup shows without paging.</summary>
      public int MaximumUnPagedLookups
      {
        get { return m_MaximumUnPagedLookups; }
        set { m_MaximumUnPagedLookups = value; }
      }

      /// <summary>The system configuration's settings.</summary>
      public SystemConfigFile Config { get { return m_Config; } }
    }

    /// <summary>The system configuration: its run-time flags.</summary>
    public partial class SystemConfigFile
    {
      readonly RuntimeFlagSet m_Flags = new RuntimeFlagSet();
      public RuntimeFlagSet RuntimeFlags { get { return m_Flags; } }
    }

    public partial class RuntimeFlagSet
    {
      bool m_CaseInsensitive = true;

      /// <summary>Whether searches and sorts compare text ignoring case (they do by default).</summary>
      public bool IsCaseInsensitiveEnabled
      {
        get { return m_CaseInsensitive; }
        set { m_CaseInsensitive = value; }
      }
    }
  }
}
