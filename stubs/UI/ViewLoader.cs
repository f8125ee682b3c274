// Stand-in for the web platform's page compiler: builds a page from its .aspx view under the web
// root. The directive's Inherits names the code-behind class; each runat="server" element becomes
// a control of the platform's control classes, its attributes set as properties, and the
// code-behind's fields of the same ids are set as ASP.NET sets them.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Welririx.Core;

namespace Welririx.UI.Web.Controls
{
  public static partial class ViewLoader
  {
    /// <summary>The folder that holds the views, as the site root.</summary>
    public static string WebRoot { get; set; }

    static readonly Regex s_Inherits = new Regex(@"<%@\s*(Page|Control)\b[^%]*\bInherits\s*=\s*""([^""]+)""", RegexOptions.IgnoreCase);
    static readonly Regex s_Tag = new Regex(@"<(/?)(\w+):(\w+)((?:\s+[\w.]+\s*=\s*""[^""]*"")*)\s*(/?)>", RegexOptions.Singleline);
    static readonly Regex s_Attr = new Regex(@"([\w.]+)\s*=\s*""([^""]*)""");

    /// <summary>Maps a view url such as "/AssetManagementApplet/../X/Y.aspx" to its file.</summary>
    public static string FileOf(string url)
    {
      string path = url.Split('?')[0].Replace('\\', '/').TrimStart('~');
      var parts = new System.Collections.Generic.List<string>();
      foreach (string p in path.Split('/'))
      {
        if (p.Length == 0 || p == ".") continue;
        if (p == "..") { if (parts.Count > 0) parts.RemoveAt(parts.Count - 1); }
        else parts.Add(p);
      }
      return Path.Combine(new[] { WebRoot ?? "web" }.Concat(parts).ToArray());
    }

    public static Page Load(string url)
    {
      string text = ReadView(url);
      Match m = s_Inherits.Match(text);
      Type pageType = m.Success ? Concrete(FindType(m.Groups[2].Value)) : typeof(Page);
      if (pageType == null)
        throw new InvalidOperationException(url + ": no class " + m.Groups[2].Value);
      if (!typeof(Page).IsAssignableFrom(pageType) || pageType.IsAbstract)
      {
        // A window that shows a user control: the control sits on a plain page.
        var host = new Page { ViewPath = url };
        LoadInto(host, url, "");
        return host;
      }
      var page = (Page) Activator.CreateInstance(pageType);
      page.ViewPath = url;
      Build(url, text, page, "");
      return page;
    }

    /// <summary>
    /// Loads a user control's view (.ascx) into a container of a page, as a contained applet's
    /// view: its controls' ids get the prefix, the code-behind's fields get the controls.
    /// </summary>
    public static System.Web.UI.Control LoadInto(System.Web.UI.Control container, string url, string prefix)
    {
      string text = ReadView(url);
      Match m = s_Inherits.Match(text);
      Type type = m.Success ? Concrete(FindType(m.Groups[2].Value)) : null;
      if (type == null || !typeof(System.Web.UI.Control).IsAssignableFrom(type) || type.IsAbstract || typeof(Page).IsAssignableFrom(type))
        type = typeof(System.Web.UI.Control);
      var control = (System.Web.UI.Control) Activator.CreateInstance(type);
      Build(url, text, control, prefix ?? "");
      container.Controls.Add(control);
      return control;
    }

    static readonly System.Collections.Generic.Dictionary<Type, Type> s_Concrete = new System.Collections.Generic.Dictionary<Type, Type>();

    /// <summary>
    /// The class the view is compiled to: the code-behind class itself, or, for an abstract one, a
    /// class derived from it, as ASP.NET derives one from the view (the abstract class itself when
    /// it leaves members to implement).
    /// </summary>
    static Type Concrete(Type type)
    {
      if (type == null || !type.IsAbstract || !typeof(System.Web.UI.Control).IsAssignableFrom(type)) return type;
      Type derived;
      if (s_Concrete.TryGetValue(type, out derived)) return derived;
      try
      {
        var assembly = System.Reflection.Emit.AssemblyBuilder.DefineDynamicAssembly(new AssemblyName(type.Name + "_View"), System.Reflection.Emit.AssemblyBuilderAccess.Run);
        var builder = assembly.DefineDynamicModule(type.Name + "_View").DefineType(type.FullName + "_View", TypeAttributes.Public | TypeAttributes.Class, type);
        builder.DefineDefaultConstructor(MethodAttributes.Public);
        derived = builder.CreateType();
      }
      catch (TypeLoadException)
      {
        derived = type;
      }
      return s_Concrete[type] = derived;
    }

    static string ReadView(string url)
    {
      string file = FileOf(url);
      if (!File.Exists(file))
        throw new FileNotFoundException("No view at " + url, file);
      return File.ReadAllText(file);
    }

    static readonly Regex s_Register = new Regex(@"<%@\s*Register\b[^%]*\bTagPrefix\s*=\s*""(\w+)""[^%]*\bNamespace\s*=\s*""([\w.]+)""", RegexOptions.IgnoreCase);

    static void Build(string url, string text, System.Web.UI.Control root, string prefix)
    {
      // Tag prefixes name the namespaces of the control classes, as the Register directive says;
      // any prefix not registered names the platform's controls.
      var namespaces = new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
      foreach (Match r in s_Register.Matches(text))
        namespaces[r.Groups[1].Value] = r.Groups[2].Value;
      Type rootType = root.GetType();
      var stack = new System.Collections.Generic.Stack<System.Web.UI.Control>();
      stack.Push(root);
      foreach (Match t in s_Tag.Matches(text))
      {
        if (t.Groups[1].Value == "/")
        {
          if (stack.Count > 1 && stack.Peek().GetType().Name == t.Groups[3].Value) stack.Pop();
          continue;
        }
        string ns;
        if (!namespaces.TryGetValue(t.Groups[2].Value, out ns)) ns = "Welririx.UI.Web.Controls";
        Type ct = FindType(ns + "." + t.Groups[3].Value);
        if (ct == null)
          throw new InvalidOperationException(url + ": no control class " + t.Groups[3].Value);
        if (!typeof(System.Web.UI.Control).IsAssignableFrom(ct))
        {
          // An item of its parent's list, such as a drop-down's items.
          AddItem(url, stack.Peek(), ct, t.Groups[4].Value);
          continue;
        }
        var control = (System.Web.UI.Control) Activator.CreateInstance(ct);
        string id = null;
        foreach (Match a in s_Attr.Matches(t.Groups[4].Value))
        {
          string name = a.Groups[1].Value;
          if (name.Equals("runat", StringComparison.OrdinalIgnoreCase)) continue;
          if (name.Equals("id", StringComparison.OrdinalIgnoreCase)) { id = a.Groups[2].Value; control.ID = (control is GridColumn ? "" : prefix) + id; continue; }
          PropertyInfo p = ct.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
          var web = control as System.Web.UI.WebControls.WebControl;
          if ((p == null || !p.CanWrite) && web != null)
          {
            // Plain attributes (style, css and the like) stay attributes, as ASP.NET keeps them.
            web.Attributes[name] = a.Groups[2].Value;
            continue;
          }
          if (p == null)
            throw new InvalidOperationException(url + ": " + ct.Name + " has no property " + name);
          p.SetValue(control, AttributeValue(a.Groups[2].Value, p.PropertyType), null);
        }
        stack.Peek().Controls.Add(control);
        if (t.Groups[5].Value != "/") stack.Push(control);
        FieldInfo f = id == null ? null : rootType.GetField(id, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        if (f != null && f.FieldType.IsInstanceOfType(control))
          f.SetValue(root, control);
      }
    }

    static void AddItem(string url, System.Web.UI.Control parent, Type type, string attributes)
    {
      object item = Activator.CreateInstance(type);
      foreach (Match a in s_Attr.Matches(attributes))
      {
        PropertyInfo p = type.GetProperty(a.Groups[1].Value, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        if (p == null)
          throw new InvalidOperationException(url + ": " + type.Name + " has no property " + a.Groups[1].Value);
        p.SetValue(item, AttributeValue(a.Groups[2].Value, p.PropertyType), null);
      }
      PropertyInfo items = parent.GetType().GetProperty("Items");
      MethodInfo add = items == null ? null : items.PropertyType.GetMethod("Add", new[] { type });
      if (add == null)
        throw new InvalidOperationException(url + ": " + parent.GetType().Name + " takes no " + type.Name);
      add.Invoke(items.GetValue(parent, null), new[] { item });
    }

    static Type[] LoadableTypes(Assembly a)
    {
      try { return a.GetTypes(); }
      catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
    }

    /// <summary>An attribute's text as the property's type: units ("120px"), enums by name, the rest as the converter casts.</summary>
    static object AttributeValue(string text, Type type)
    {
      if (type == typeof(System.Web.UI.WebControls.Unit)) return System.Web.UI.WebControls.Unit.Parse(text);
      if (type.IsEnum) return Enum.Parse(type, text, true);
      return Converter.ConvertToType(text, type);
    }

    public static Type FindType(string fullName)
    {
      foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
      {
        Type t = a.GetType(fullName, false);
        if (t != null) return t;
      }
      // A class registered under another moniker.
      foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
        foreach (Type t in LoadableTypes(a))
        {
          var m = (Welririx.Core.MonikerResolution.ComponentMonikerAttribute) Attribute.GetCustomAttribute(t, typeof(Welririx.Core.MonikerResolution.ComponentMonikerAttribute));
          if (m != null && m.Moniker == fullName) return t;
        }
      return null;
    }
  }
}
