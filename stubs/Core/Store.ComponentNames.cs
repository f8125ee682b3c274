// Stand-in for the product's database (Welririx.Core.Data): a common id starts with the name of a
// component, and the platform reads the table that component keeps. Where a component class keeps
// a table of another name (ServiceInspectionType keeps InspectionType), its name stands for that
// table, so a search over "ServiceInspectionType.InspectionType" reads the inspection types.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Welririx.Core.Business;

namespace Welririx.Core.Data
{
  public static partial class DataStore
  {
    static readonly Dictionary<string, string> s_ComponentTables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    /// <summary>The table a name stands for: the table of that name, else the table the one component class of that name keeps.</summary>
    static string TableNamed(string name)
    {
      string table;
      if (name == null || s_Tables.ContainsKey(name))
        return name;
      if (s_ComponentTables.TryGetValue(name, out table))
        return table;
      s_ComponentTables[name] = name;
      List<Type> types = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types)
        .Where(t => t.Name == name && typeof(DataComponent).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null).ToList();
      if (types.Count == 1)
        s_ComponentTables[name] = ((DataComponent) Activator.CreateInstance(types[0])).TableName;
      return s_ComponentTables[name];
    }

    static Type[] Types(Assembly a)
    {
      try { return a.GetTypes(); }
      catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
    }
  }
}
