// Stand-in for the web platform's buttons, menus and container controls (Welririx.UI.Web.Controls):
// navigation bars, group boxes and areas, tab panes, text templates, user control containers and
// the asset control. They hold what the applets set on them; the page renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Welririx.Core;

namespace Welririx.UI.Web.Controls
{
  /// <summary>What every platform web control offers.</summary>
  public partial interface IWebControlBase
  {
    string ID { get; set; }
    bool Visible { get; set; }
  }

  /// <summary>An entry of a button's or a tree node's context menu.</summary>
  public partial class MenuCommand
  {
    public MenuCommand() { }

    public MenuCommand(string displayText, string serverRule)
    {
      DisplayText = displayText;
      ServerRule = serverRule;
    }

    public string ID { get; set; }
    public string DisplayText { get; set; }
    /// <summary>The applet method the entry calls, with ServerRuleParameter as its argument.</summary>
    public string ServerRule { get; set; }
    public string ServerRuleParameter { get; set; }

    public override string ToString() { return DisplayText + " -> " + ServerRule + "(" + ServerRuleParameter + ")"; }
  }

  public partial class MenuCommandCollection : List<MenuCommand> { }

  public partial class Button : WebControl, IWebControlBase
  {
    public enum PredefinedButtons { None, OK, Cancel, Close, Save, Delete, Help, ContextMenu, EditDetails }

    public Button() { ContextMenu = new MenuCommandCollection(); ValidatesPageControls = true; }

    /// <summary>The applet method the button calls.</summary>
    public string Command { get; set; }
    /// <summary>The applet method the button calls, by its rule id.</summary>
    public string ClickRuleId { get; set; }
    public string ServerRuleParameter { get; set; }
    public PredefinedButtons PredefinedType { get; set; }
    public string ButtonText { get; set; }
    public string ButtonCssClass { get; set; }
    public string UpImageUrl { get; set; }
    public string DownImageUrl { get; set; }
    public string OverImageUrl { get; set; }
    /// <summary>The access right needed to see the button; 0 for none.</summary>
    public int ViewAccessId { get; set; }
    public bool ValidatesPageControls { get; set; }
    public MenuCommandCollection ContextMenu { get; private set; }
  }

  /// <summary>The buttons of a navigation bar, kept as the bar's child controls.</summary>
  public partial class NavigationBarItems : IEnumerable<Button>
  {
    readonly NavigationBar m_Bar;
    internal NavigationBarItems(NavigationBar bar) { m_Bar = bar; }

    public int Count { get { return m_Bar.Controls.OfType<Button>().Count(); } }
    public void Add(Button button) { m_Bar.Controls.Add(button); }
    public void AddAtBeginning(Button button) { m_Bar.Controls.AddAt(0, button); }
    public void AddButtonAt(int index, Button button) { m_Bar.Controls.AddAt(index, button); }
    public void Remove(Button button) { if (button != null) m_Bar.Controls.Remove(button); }

    public IEnumerator<Button> GetEnumerator() { return m_Bar.Controls.OfType<Button>().ToList().GetEnumerator(); }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public partial class NavigationBar : WebControl
  {
    public NavigationBar() { Items = new NavigationBarItems(this); }
    public NavigationBarItems Items { get; private set; }
  }

  public partial class GroupBox : WebControl
  {
    public string GroupBoxTitle { get; set; }
    public bool StartMaximized { get; set; }
  }

  /// <summary>An area of an info viewer that holds controls.</summary>
  public partial class GroupArea : WebControl
  {
    public string Title { get; set; }
    /// <summary>The area stretches to the right edge of the page.</summary>
    public bool FollowsRightEdge { get; set; }
  }

  /// <summary>A tile of an info viewer's panel.</summary>
  public partial class ipsTilePanelItem : GroupArea
  {
    public string IconUrl { get; set; }
    public ScrollBars ScrollBars { get; set; }
    /// <summary>The local string keys of the tile's header buttons, comma separated.</summary>
    public string HeaderButtonStrings { get; set; }
  }

  /// <summary>The labels of a text template; a string array of label ids converts to it.</summary>
  public partial class TextTemplateLabelCollection : List<Label>
  {
    public static implicit operator TextTemplateLabelCollection(string[] ids)
    {
      if (ids == null) return null;
      var labels = new TextTemplateLabelCollection();
      labels.AddRange(ids.Select(id => new Label { ID = id }));
      return labels;
    }
  }

  /// <summary>A text with placeholders {0}, {1}, ... filled from its labels.</summary>
  public partial class TextTemplate : WebControl, IWebControlBase
  {
    public TextTemplate() { Labels = new TextTemplateLabelCollection(); }

    public string Template { get; set; }
    /// <summary>The labels whose texts fill the placeholders.</summary>
    public TextTemplateLabelCollection Labels { get; set; }
    public bool AllowInternalLineBreak { get; set; }

    /// <summary>The template filled with the texts of its labels ({img:...} marks dropped).</summary>
    public string Text
    {
      get
      {
        if (Template == null) return "";
        var page = Page as Page;
        object[] texts = (Labels ?? new TextTemplateLabelCollection())
          .Select(l =>
          {
            // A label of the template without a text of its own shows the page's label of its id.
            if (!string.IsNullOrEmpty(l.Text) || page == null) return (object) l.Text;
            var label = page.FindById(l.ID) as Label;
            return (object) (label == null ? l.Text : label.Text);
          })
          .ToArray();
        string t = System.Text.RegularExpressions.Regex.Replace(Template, @"\{img:[^}]*\}", "");
        return string.Format(t, texts);
      }
    }
  }

  public partial class TabPage : WebControl
  {
    public TabPage() { }
    public TabPage(string id) { ID = id; }

    public string Title { get; set; }
    public string Icon { get; set; }
    /// <summary>The applet method that fills the tab when it is selected.</summary>
    public string Method { get; set; }
    public string OnSelectRule { get; set; }
    public string Moniker { get; set; }
    public string AppletId { get; set; }
    /// <summary>The access right needed to see the tab; 0 for none.</summary>
    public int AccessID { get; set; }
    /// <summary>The url of the user control the tab shows.</summary>
    public string ContentUrl { get; private set; }

    public Result LoadContent(string url)
    {
      if (string.IsNullOrEmpty(url))
        return new Result(this, 1, ResultSeverity.Error, "No content to load.");
      ContentUrl = url;
      return Result.Success;
    }
  }

  public partial class TabPageCollection : IEnumerable<TabPage>
  {
    readonly TabPane m_Pane;
    internal TabPageCollection(TabPane pane) { m_Pane = pane; }

    public int Count { get { return m_Pane.Controls.OfType<TabPage>().Count(); } }
    public TabPage this[int index] { get { return m_Pane.Controls.OfType<TabPage>().ElementAt(index); } }
    public TabPage this[string id] { get { return m_Pane.Controls.OfType<TabPage>().FirstOrDefault(p => p.ID == id); } }
    /// <summary>Adds the tab; one without an id gets the next of the pane's, as the page names its controls ("ctl00", ...).</summary>
    public void Add(TabPage page)
    {
      if (page.ID == null)
        page.ID = "ctl" + m_Pane.Controls.Count.ToString("00");
      m_Pane.Controls.Add(page);
    }
    public void Remove(TabPage page) { m_Pane.Controls.Remove(page); }

    public IEnumerator<TabPage> GetEnumerator() { return m_Pane.Controls.OfType<TabPage>().ToList().GetEnumerator(); }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public partial class TabPane : WebControl
  {
    public TabPane() { Pages = new TabPageCollection(this); }
    public TabPageCollection Pages { get; private set; }
    /// <summary>The value the tabs' methods get to know what the pane shows.</summary>
    public object ReferenceValue { get; set; }
  }

  public partial class TabControl : TabPane { }

  /// <summary>Holds a user control that an applet of its own runs.</summary>
  public partial class UserControlContainer : WebControl, IWebControlBase
  {
    public string Bind { get; set; }
    public string Moniker { get; set; }
    public string AppletId { get; set; }
    /// <summary>The url of the user control to load.</summary>
    public string RemoteSource { get; set; }
    /// <summary>The visual context the container was prepared with.</summary>
    public object Context { get; private set; }

    /// <summary>Prepares the container before its page loads.</summary>
    public Result PreLoad(object context)
    {
      Context = context;
      return Result.Success;
    }
  }

  public partial class Splitter : WebControl { }
  public partial class AttachmentsCtl : WebControl { }
  public partial class SearchGridLayout : WebControl { }
  public partial class MapDrawer : WebControl { }

  public static partial class Map
  {
    /// <summary>The map needs the server licence, which is never purchased here.</summary>
    public static bool HasLicense(Welririx.Core.AccessControl.IAccessUser user)
    {
      return user != null && user.HasPurchasedServerLicense("GIS");
    }
  }

  /// <summary>The asset control's layouts.</summary>
  public enum AssetControlRenderMode { Normal, Regular, Horizontal, Vertical, Sideways, Phillips }

  /// <summary>Picks an asset: the asset type, its id fields and, for linear assets, distances.</summary>
  public partial class AssetControl : WebControl, IWebControlBase
  {
    /// <summary>The width of the asset type drop-down, in pixels.</summary>
    public const int DropDownListWidth = 120;

    public AssetControl() { AssetControlEnabled = true; }

    public bool AssetRequired { get; set; }
    public bool DisabledCanEdit { get; set; }
    public bool AssetControlEnabled { get; set; }
    public bool HasLinearDistance { get; set; }
    public bool HasBuilding { get; set; }
    public bool HasDescriptionDisplay { get; set; }
    public bool HasRoadway { get; set; }
    public bool RoadwayHasFeatures { get; set; }
    public bool ManualSearch { get; set; }
    public string DefaultUnitTypes { get; set; }
    public string Bind_AssetTypeCode { get; set; }
    public string Bind_FeatureKey { get; set; }
    public string Bind_FeatureType { get; set; }
    public string Bind_Moniker { get; set; }
    public string LabelText { get; set; }
    public string OnReturnFromPopupRule { get; set; }
    public string OnTextChangedRule { get; set; }
    public int AssetTypeCode { get; set; }
    public int AssetTypeValue { get; set; }
    /// <summary>The asset types offered, comma separated ("DirectlySpecified" list).</summary>
    public string AssetTypeList { get; set; }
    /// <summary>Where the offered asset types come from.</summary>
    public string AssetListID { get; set; }
    public AssetControlRenderMode DisplayMode { get; set; }
    public int ColumnWidthWhenRendered { get; set; }

    /// <summary>Builds the asset type drop-down from AssetTypeList.</summary>
    public Result CreateDropDownList()
    {
      if (string.IsNullOrEmpty(AssetTypeList))
        return new Result(this, 1, ResultSeverity.Warning, "No asset types to list.");
      var ddb = Controls.OfType<DropDownBox>().FirstOrDefault();
      if (ddb == null)
      {
        ddb = new DropDownBox { ID = (ID ?? "") + "_ddbAssetType" };
        Controls.Add(ddb);
      }
      ddb.Items.Clear();
      foreach (string type in AssetTypeList.Split(',').Select(t => t.Trim()).Where(t => t.Length > 0))
        ddb.Items.Add(new DropDownItem(type, type));
      if (AssetTypeValue > 1) ddb.SelectedValue = AssetTypeValue.ToString();
      return Result.Success;
    }
  }

  public partial class NetworkBrowser : WebControl
  {
    public string OriginalNodeId { get; set; }
    public string OriginalNodeType { get; set; }
    public string OriginalNodeIconUrl { get; set; }
    public string OriginalNodeDisplayText { get; set; }
  }

  /// <summary>An applet that fills a to-do list grid of the home page.</summary>
  public partial interface IToDoList
  {
    Result InitializeToDoListGrid(Grid oGrid, Welririx.Core.AccessControl.IAccessUser oUser, System.Collections.Specialized.StringDictionary oParameters);
    Result UpdateToDoListGrid(string sGridId, GridState oGridState, Welririx.Core.AccessControl.IAccessUser oUser, System.Collections.Specialized.StringDictionary oParameters);
    Result InitView();
    Result OnValidate();
    Result PopulateToDoListActionCommands(MenuCommandCollection oCommands);
  }
}
