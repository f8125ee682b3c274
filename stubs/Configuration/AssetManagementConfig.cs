// Stand-in for the platform's typed configuration sections (Welririx.Core.ConfigurationNew): the
// asset management section read from AssetManagement.config (families of asset types, and each
// type's browser node with its menus and detail pages) and the browser section (Browser2.config).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Welririx.Core.ConfigurationNew.Derived.AssetManagement;
using Welririx.Core.ConfigurationNew.Derived.Browser;

namespace Welririx.Core.ConfigurationNew
{
  /// <summary>Reads the named settings file of the site ("Name.config") into its typed section.</summary>
  public partial class ConfigContext
  {
    readonly string m_Folder;

    public ConfigContext(string folder)
    {
      m_Folder = folder;
    }

    /// <summary>The section, or null when the site has no file for it.</summary>
    public object GetConfig(string name)
    {
      string path = Path.Combine(m_Folder ?? "", name + ".config");
      if (!File.Exists(path))
        return null;
      var doc = new XmlDocument();
      doc.Load(path);
      switch (name)
      {
        case "AssetManagement": return new AssetManagementConfig(doc.DocumentElement);
        case "Browser2": return new BrowserConfig(doc.DocumentElement);
        default: return null;
      }
    }

    internal static string Attr(XmlElement e, string name)
    {
      return e == null || !e.HasAttribute(name) ? null : e.GetAttribute(name);
    }

    internal static int IntAttr(XmlElement e, string name)
    {
      int i;
      return int.TryParse(Attr(e, name), out i) ? i : 0;
    }

    internal static IEnumerable<XmlElement> Children(XmlElement e, string name)
    {
      return e == null ? Enumerable.Empty<XmlElement>() : e.ChildNodes.OfType<XmlElement>().Where(c => c.Name == name);
    }
  }
}

namespace Welririx.Core.ConfigurationNew.Derived.AssetManagement
{
  /// <summary>The AssetManagement section.</summary>
  public partial class AssetManagementConfig
  {
    public AssetManagementConfig(XmlElement root)
    {
      Config = new AssetManagementConfigElement(root);
    }

    public AssetManagementConfigElement Config { get; private set; }
  }

  /// <summary>The section's root element: the asset families.</summary>
  public partial class AssetManagementConfigElement
  {
    public AssetManagementConfigElement(XmlElement root)
    {
      Families = new FamiliesConfigElement(ConfigContext.Children(root, "Families").FirstOrDefault());
    }

    public FamiliesConfigElement Families { get; private set; }
  }

  public partial class FamiliesConfigElement
  {
    public FamiliesConfigElement(XmlElement e)
    {
      Families = ConfigContext.Children(e, "Family").Select(f => new FamilyConfigElement(f)).ToList();
    }

    public List<FamilyConfigElement> Families { get; private set; }
  }

  /// <summary>A family of asset types, such as water or streets.</summary>
  public partial class FamilyConfigElement
  {
    public FamilyConfigElement(XmlElement e)
    {
      Id = ConfigContext.Attr(e, "id");
      Types = ConfigContext.Children(e, "Type").Select(t => new AssetTypeConfigElement(t)).ToList();
    }

    public string Id { get; private set; }
    public List<AssetTypeConfigElement> Types { get; private set; }
  }

  /// <summary>An asset type: its id, its name, the key field its children refer to it by, and its browser node.</summary>
  public partial class AssetTypeConfigElement
  {
    public AssetTypeConfigElement(XmlElement e)
    {
      TypeId = ConfigContext.IntAttr(e, "id");
      FullDisplayName = ConfigContext.Attr(e, "name");
      Key = ConfigContext.Attr(e, "key");
      BrowserNode = new BrowserNodeConfigElement(ConfigContext.Children(e, "BrowserNode").FirstOrDefault());
    }

    public int TypeId { get; private set; }
    public string FullDisplayName { get; private set; }
    public string Key { get; private set; }
    public BrowserNodeConfigElement BrowserNode { get; private set; }
  }

  /// <summary>How the browser shows assets of a type: caption fields, key field, collection, menus and pages.</summary>
  public partial class BrowserNodeConfigElement
  {
    public BrowserNodeConfigElement(XmlElement e)
    {
      DisplayName = ConfigContext.Attr(e, "displayName");
      VersionDisplay = ConfigContext.Attr(e, "versionDisplay");
      Moniker = ConfigContext.Attr(e, "moniker");
      DisplayId = ConfigContext.Attr(e, "displayId");
      AccessId = ConfigContext.IntAttr(e, "accessId");
      Menus = ConfigContext.Children(e, "Menu").Select(m => new MenuConfigElement(m)).ToList();
      Pages = ConfigContext.Children(e, "Page").Select(p => new PageConfigElement(p)).ToList();
    }

    public string DisplayName { get; private set; }
    public string VersionDisplay { get; private set; }
    public string Moniker { get; private set; }
    public string DisplayId { get; private set; }
    public int AccessId { get; private set; }
    public List<MenuConfigElement> Menus { get; private set; }
    public List<PageConfigElement> Pages { get; private set; }
  }

  /// <summary>A menu item of a node: the applet it opens.</summary>
  public partial class MenuConfigElement
  {
    public MenuConfigElement(XmlElement e)
    {
      MenuName = ConfigContext.Attr(e, "name");
      Method = ConfigContext.Attr(e, "method");
      MenuApplet = ConfigContext.Attr(e, "applet");
      AccessId = ConfigContext.IntAttr(e, "accessId");
    }

    public string MenuName { get; private set; }
    public string Method { get; private set; }
    public string MenuApplet { get; private set; }
    public int AccessId { get; private set; }
  }

  /// <summary>A detail page of a node: its user control and the applet that fills it.</summary>
  public partial class PageConfigElement
  {
    public PageConfigElement(XmlElement e)
    {
      PageFileName = ConfigContext.Attr(e, "file");
      Moniker = ConfigContext.Attr(e, "moniker");
      PageApplet = ConfigContext.Attr(e, "applet");
      AccessId = ConfigContext.IntAttr(e, "accessId");
    }

    public string PageFileName { get; private set; }
    public string Moniker { get; private set; }
    public string PageApplet { get; private set; }
    public int AccessId { get; private set; }
  }
}

namespace Welririx.Core.ConfigurationNew.Derived.Browser
{
  /// <summary>The browser section: how many records a browser shows at most.</summary>
  public partial class BrowserConfig
  {
    public BrowserConfig(XmlElement root)
    {
      Config = new BrowserConfigElement(root);
    }

    public BrowserConfigElement Config { get; private set; }
  }

  public partial class BrowserConfigElement
  {
    public BrowserConfigElement(XmlElement e)
    {
      MaxSearchRecords = ConfigContext.IntAttr(e, "maxSearchRecords");
    }

    public int MaxSearchRecords { get; private set; }
  }
}
