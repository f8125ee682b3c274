// Stand-in for the product's database (Welririx.Core.Data): a common id starts with the name of a
// component, and the platform reads the table that component keeps. Where a component class keeps
// a table of another name (ServiceInspectionType keeps InspectionType), its name stands for that
// table, so a search over "ServiceInspectionType.InspectionType" reads the inspection types. The
// component's properties give its columns' types: a column held as text (a string or a code) is
// text, whatever its cells look like.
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
    static ILookup<string, Type> s_ComponentClasses;
    static readonly Dictionary<Type, Dictionary<string, Type>> s_Properties = new Dictionary<Type, Dictionary<string, Type>>();

    /// <summary>The table a name stands for: the table of that name, else the table the one component class of that name keeps.</summary>
    static string TableNamed(string name)
    {
      string table;
      if (name == null || s_Tables.ContainsKey(name))
        return name;
      if (s_ComponentTables.TryGetValue(name, out table))
        return table;
      s_ComponentTables[name] = name;
      Type type = ComponentClass(name);
      if (type != null)
        s_ComponentTables[name] = ((DataComponent) Activator.CreateInstance(type)).TableName;
      return s_ComponentTables[name];
    }

    /// <summary>The one component class of that name, else null.</summary>
    static Type ComponentClass(string name)
    {
      if (s_ComponentClasses == null)
        s_ComponentClasses = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types)
          .Where(t => typeof(DataComponent).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
          .ToLookup(t => t.Name);
      return s_ComponentClasses[name].Count() == 1 ? s_ComponentClasses[name].First() : null;
    }

    /// <summary>
    /// The type of the property of the component class of that name (a common id's first segment,
    /// a table's name) that holds a column: its property of the column's name; null when none.
    /// </summary>
    internal static Type ColumnType(string name, string column)
    {
      Type type = name == null ? null : ComponentClass(name);
      if (type == null)
        return null;
      Dictionary<string, Type> properties;
      if (!s_Properties.TryGetValue(type, out properties))
      {
        properties = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        foreach (PropertyInfo p in type.GetProperties())
          if (!properties.ContainsKey(p.Name)) properties[p.Name] = p.PropertyType;
        s_Properties[type] = properties;
      }
      Type property;
      return properties.TryGetValue(column, out property) ? property : null;
    }

    /// <summary>Whether the component class of that name holds the column as text: a string or a code.</summary>
    static bool HoldsText(string name, string column)
    {
      Type type = ColumnType(name, column);
      return type == typeof(string) || type == typeof(IComponentCode);
    }

    static Type[] Types(Assembly a)
    {
      try { return a.GetTypes(); }
      catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
    }
  }
}
