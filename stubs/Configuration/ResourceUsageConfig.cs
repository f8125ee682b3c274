// Stand-in for the platform's resource usage settings section
// (Welririx.Core.ConfigurationNew.Derived.ResourceUsage): for each place that charges resources
// (the asset inspection costs), the menu of cost types it offers, each with the access right that
// lets a user add it. The section is read from the site's INSPCosting.config.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Welririx.Core.ConfigurationNew.Derived.ResourceUsage;

namespace Welririx.Core.ConfigurationNew.Derived.ResourceUsage
{
  /// <summary>The ResourceUsage section.</summary>
  public partial class ResourceUsageConfig
  {
    /// <summary>The settings file the section is read from, in the site's folder.</summary>
    public const string FileName = "INSPCosting.config";

    public ResourceUsageConfig(XmlElement root)
    {
      Config = new ResourceUsageConfigElement(root);
    }

    public ResourceUsageConfigElement Config { get; private set; }

    /// <summary>The section read from the folder's file; null when the folder has none.</summary>
    public static ResourceUsageConfig Read(string folder)
    {
      string path = Path.Combine(folder ?? "", FileName);
      if (!File.Exists(path))
        return null;
      var doc = new XmlDocument();
      doc.Load(path);
      return new ResourceUsageConfig(doc.DocumentElement);
    }
  }

  public partial class ResourceUsageConfigElement
  {
    readonly List<SectionConfigElement> m_Sections;

    public ResourceUsageConfigElement(XmlElement e)
    {
      m_Sections = ConfigContext.Children(e, "Section").Select(s => new SectionConfigElement(s)).ToList();
    }

    /// <summary>The section of the asset inspection costs (Name="AssetInspection"), or null.</summary>
    public SectionConfigElement GetSectionAssetInspection()
    {
      return m_Sections.FirstOrDefault(s => s.Name == "AssetInspection");
    }
  }

  public partial class SectionConfigElement
  {
    public SectionConfigElement(XmlElement e)
    {
      Name = ConfigContext.Attr(e, "Name");
      Menu = new MenuConfigElement(ConfigContext.Children(e, "Menu").FirstOrDefault());
    }

    public string Name { get; private set; }
    public MenuConfigElement Menu { get; private set; }
  }

  public partial class MenuConfigElement
  {
    public MenuConfigElement(XmlElement e)
    {
      Items = ConfigContext.Children(e, "Item").Select(i => new ItemConfigElement(i)).ToList();
    }

    public List<ItemConfigElement> Items { get; private set; }
  }

  /// <summary>A cost type of the menu: its id (the value the applet switches on), name and access right.</summary>
  public partial class ItemConfigElement
  {
    public ItemConfigElement(XmlElement e)
    {
      Id = ConfigContext.Attr(e, "Id");
      Name = ConfigContext.Attr(e, "Name") ?? Id;
      AccessId = ConfigContext.IntAttr(e, "AccessId");
    }

    public string Id { get; private set; }
    public string Name { get; private set; }
    public int AccessId { get; private set; }
  }
}

namespace Welririx.Core.ServerApplication
{
  /// <summary>The settings sections as the platform's ServerApplication namespace serves them.</summary>
  public static partial class ConfigContext
  {
    /// <summary>The named section of the site's settings; null when the site has none.</summary>
    public static object GetConfig(string name)
    {
      string folder = Welririx.UI.Web.Controls.ServerApplication.Path;
      if (name == "ResourceUsage")
        return ResourceUsageConfig.Read(folder);
      return Welririx.UI.Web.Controls.ServerApplication.ConfigContext.GetConfig(name);
    }
  }
}
