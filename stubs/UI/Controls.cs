// Stand-in for the web platform's page and control classes (Welririx.UI.Web.Controls). A page is
// built from its .aspx view by ViewLoader; its controls hold the values the browser shows and
// posts, bound to component properties by their Bind path, and grids hold rows and selections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;

namespace Welririx.UI.Web.Controls
{
  public partial class Page : System.Web.UI.Page
  {
    readonly CommandCollection m_Commands = new CommandCollection();

    public string HeaderTitle { get; set; }

    /// <summary>The view's path as the applet opened it.</summary>
    public string ViewPath { get; set; }

    /// <summary>The view's file name, e.g. "AssetWarranty.aspx".</summary>
    public string ViewPage
    {
      get
      {
        if (ViewPath == null) return null;
        string path = ViewPath.Split('?')[0].Replace('\\', '/');
        return path.Substring(path.LastIndexOf('/') + 1);
      }
    }

    /// <summary>The folder of the site's images, with a trailing slash.</summary>
    public string ImagePath { get { return "/Images/"; } }

    /// <summary>The commands the applet sent to the browser with this page, in order.</summary>
    public CommandCollection Commands { get { return m_Commands; } }

    /// <summary>Queues a command for the browser; commands on this page's controls act on them at once.</summary>
    public Result AddCommand(Command command)
    {
      if (command == null)
        return new Result(this, 1, ResultSeverity.Error, "No command to send.");
      m_Commands.Add(command);
      return command.Apply(this);
    }

    /// <summary>Hands the queued commands over (to the host that prints them) and empties the queue.</summary>
    public List<Command> TakeCommands()
    {
      var taken = m_Commands.Items.ToList();
      m_Commands.Clear();
      return taken;
    }

    /// <summary>Runs the page's init and load, as the platform does when the browser asks for it.</summary>
    public void Start()
    {
      OnInit(EventArgs.Empty);
      OnLoad(EventArgs.Empty);
    }

    /// <summary>All value controls of the page, in view order.</summary>
    public IEnumerable<ValueControl> ValueControls()
    {
      return Walk(this).OfType<ValueControl>();
    }

    /// <summary>The page's control with the id, at any depth.</summary>
    public System.Web.UI.Control FindById(string id)
    {
      return id == null ? null : Walk(this).FirstOrDefault(c => c.ID == id);
    }

    /// <summary>The controls under a control, at any depth, a text template's labels among them.</summary>
    internal static IEnumerable<System.Web.UI.Control> Walk(System.Web.UI.Control c)
    {
      var template = c as TextTemplate;
      if (template != null && template.Labels != null)
        foreach (Label label in template.Labels) yield return label;
      foreach (System.Web.UI.Control child in c.Controls)
      {
        yield return child;
        foreach (var d in Walk(child)) yield return d;
      }
    }
  }

  public partial class InfoViewerPage : Page { }

  /// <summary>
  /// A control that shows and posts a value, optionally bound to a component property. It is an
  /// interface because the platform's text controls are ASP.NET text boxes (search ranges hold
  /// them as such) while the others are plain web controls (ValueWebControl).
  /// </summary>
  public partial interface ValueControl
  {
    string ID { get; set; }
    string Bind { get; set; }
    bool Required { get; set; }
    object Value { get; set; }
    /// <summary>Disabled for the user, yet its value can still be set and posted.</summary>
    bool DisabledCanEdit { get; set; }
  }

  /// <summary>The base of the value controls that are not text boxes.</summary>
  public partial class ValueWebControl : System.Web.UI.WebControls.WebControl, ValueControl
  {
    public string Bind { get; set; }
    public bool Required { get; set; }
    public virtual object Value { get; set; }
    public bool DisabledCanEdit { get; set; }
  }

  /// <summary>Reads and writes dotted property paths, as the platform's binding does.</summary>
  public static partial class Binding
  {
    public static object GetPath(object target, string path)
    {
      foreach (string part in path.Split('.'))
      {
        if (target == null) return null;
        var p = Welririx.Core.Business.PropertyPath.Find(target.GetType(), part);
        if (p == null) throw new ArgumentException("No property " + part + " on " + target.GetType().Name);
        target = p.GetValue(target, null);
      }
      return target;
    }

    public static void SetPath(object target, string path, object value)
    {
      string[] parts = path.Split('.');
      for (int i = 0; i < parts.Length - 1 && target != null; i++)
        target = GetPath(target, parts[i]);
      if (target == null) throw new ArgumentException("Nothing to set " + path + " on");
      var p = Welririx.Core.Business.PropertyPath.Find(target.GetType(), parts[parts.Length - 1]);
      if (p == null) throw new ArgumentException("No property " + parts[parts.Length - 1] + " on " + target.GetType().Name);
      p.SetValue(target, Converter.ConvertToType(value, p.PropertyType), null);
    }
  }
}
