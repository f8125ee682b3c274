// Stand-in for the web platform's browser commands (Welririx.UI.Web.Controls.Cmd*): what an applet
// sends to the browser with Page.AddCommand. The page keeps them in order (Page.Commands) for the
// host to print through ToString; commands on the page's own controls also act on them at once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Welririx.Core;

namespace Welririx.UI.Web.Controls
{
  public abstract partial class Command
  {
    /// <summary>Acts on the page's controls as the browser would; most commands only show.</summary>
    protected internal virtual Result Apply(Page page) { return Result.Success; }

    /// <summary>Describes the command for the host's output.</summary>
    public abstract override string ToString();

    internal static string Quote(object value) { return value == null ? "null" : "\"" + value + "\""; }
  }

  public partial class CommandCollection
  {
    readonly List<Command> m_Items = new List<Command>();

    public IEnumerable<Command> Items { get { return m_Items; } }
    public int Count { get { return m_Items.Count; } }
    public void Add(Command command) { m_Items.Add(command); }
    public void Clear() { m_Items.Clear(); }
  }

  public partial class CmdSetValidationMsg : Command
  {
    public CmdSetValidationMsg(string controlId, string message)
    {
      ControlId = controlId;
      Message = message;
    }

    public string ControlId { get; private set; }
    public string Message { get; private set; }
    public override string ToString() { return "validation " + ControlId + ": " + Message; }
  }

  public partial class CmdSetPageLevelMsg : Command
  {
    public CmdSetPageLevelMsg(string controlId, string message, bool replace)
    {
      ControlId = controlId;
      Message = message;
      Replace = replace;
    }

    public string ControlId { get; private set; }
    public string Message { get; private set; }
    /// <summary>The message replaces the page's earlier ones.</summary>
    public bool Replace { get; private set; }
    public override string ToString() { return "page message" + (string.IsNullOrEmpty(ControlId) ? "" : " " + ControlId) + ": " + Message; }
  }

  public partial class CmdShowMessageBox : Command
  {
    public enum MessageBoxType { OK, Ok, OKOnly, OkCancel, YesNo, Information, Warning, warn, Error }

    [Flags]
    public enum MessageBoxButton { OK = 1, Cancel = 2, Yes = 4, No = 8 }

    public CmdShowMessageBox(string message, MessageBoxType type) : this(message, type, DefaultButtons(type)) { }

    public CmdShowMessageBox(string message, MessageBoxType type, MessageBoxButton buttons)
    {
      Message = message;
      Type = type;
      Buttons = buttons;
    }

    public string Message { get; private set; }
    public MessageBoxType Type { get; private set; }
    public MessageBoxButton Buttons { get; private set; }

    public static MessageBoxButton DefaultButtons(MessageBoxType type)
    {
      switch (type)
      {
        case MessageBoxType.YesNo: return MessageBoxButton.Yes | MessageBoxButton.No;
        case MessageBoxType.OkCancel: return MessageBoxButton.OK | MessageBoxButton.Cancel;
        default: return MessageBoxButton.OK;
      }
    }

    public override string ToString() { return "message box (" + Type + "; " + Buttons + "): " + Message; }
  }

  /// <summary>Sets an attribute of a control: a property of the same name, or else a plain attribute.</summary>
  public partial class CmdSetControlAttribute : Command
  {
    public CmdSetControlAttribute(string controlId, string attribute, object value)
    {
      ControlId = controlId;
      Attribute = attribute;
      Value = value;
    }

    public string ControlId { get; private set; }
    public string Attribute { get; private set; }
    public object Value { get; private set; }

    protected internal override Result Apply(Page page)
    {
      var control = page.FindById(ControlId);
      if (control == null) return Result.Success;
      PropertyInfo p = control.GetType().GetProperty(Attribute, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
      if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0)
      {
        try { p.SetValue(control, Converter.ConvertToType(Value, p.PropertyType), null); }
        catch (Exception e) { return new Result(this, 1, ResultSeverity.Error, ControlId + "." + Attribute + ": " + e.Message); }
      }
      else if (control is System.Web.UI.WebControls.WebControl)
        ((System.Web.UI.WebControls.WebControl) control).Attributes[Attribute] = Converter.CastToString(Value);
      return Result.Success;
    }

    public override string ToString() { return "attribute " + ControlId + "." + Attribute + " = " + Quote(Value); }
  }

  public partial class CmdSetControlValue : Command
  {
    public CmdSetControlValue(string controlId, object value)
    {
      ControlId = controlId;
      Value = value;
    }

    public string ControlId { get; private set; }
    public object Value { get; private set; }

    protected internal override Result Apply(Page page)
    {
      var control = page.FindById(ControlId) as ValueControl;
      if (control != null) control.Value = Value;
      return Result.Success;
    }

    public override string ToString() { return "set " + ControlId + " = " + Quote(Value); }
  }

  public partial class CmdSetFocus : Command
  {
    public CmdSetFocus(string controlId) { ControlId = controlId; }
    public string ControlId { get; private set; }
    public override string ToString() { return "focus " + ControlId; }
  }

  /// <summary>The record was saved: the browser marks the page clean.</summary>
  public partial class CmdUpdateRecordSuccess : Command
  {
    public override string ToString() { return "record saved"; }
  }

  /// <summary>Marks the page changed (unsaved) or unchanged.</summary>
  public partial class CmdSetPageState : Command
  {
    public CmdSetPageState(bool changed) { Changed = changed; }
    public bool Changed { get; private set; }
    public override string ToString() { return "page state " + (Changed ? "changed" : "unchanged"); }
  }

  public partial class CmdRenderScript : Command
  {
    public CmdRenderScript(string script) { Script = script; }
    public string Script { get; private set; }
    public override string ToString() { return "script " + Script; }
  }

  /// <summary>Disables or enables a button of a control (e.g. a grid's or a form's own buttons).</summary>
  public partial class CmdSetInternalButtonDisabled : Command
  {
    public CmdSetInternalButtonDisabled(string buttonId, bool disabled)
    {
      ButtonId = buttonId;
      Disabled = disabled;
    }

    public string ButtonId { get; private set; }
    public bool Disabled { get; private set; }
    public override string ToString() { return "button " + ButtonId + (Disabled ? " disabled" : " enabled"); }
  }

  public partial class CmdSetInternalButtonVisible : Command
  {
    public CmdSetInternalButtonVisible(string buttonId, bool visible)
    {
      ButtonId = buttonId;
      Visible = visible;
    }

    public string ButtonId { get; private set; }
    public bool Visible { get; private set; }
    public override string ToString() { return "button " + ButtonId + (Visible ? " shown" : " hidden"); }
  }

  /// <summary>Shows or hides an action button and one of its menu commands.</summary>
  public partial class CmdSetActionButtonCommandsVisibility : Command
  {
    public CmdSetActionButtonCommandsVisibility(string buttonId, bool buttonVisible, string commandId, bool commandVisible)
    {
      ButtonId = buttonId;
      ButtonVisible = buttonVisible;
      CommandId = commandId;
      CommandVisible = commandVisible;
    }

    public string ButtonId { get; private set; }
    public bool ButtonVisible { get; private set; }
    public string CommandId { get; private set; }
    public bool CommandVisible { get; private set; }

    /// <summary>The action button and its menu command (a control of the command's id) show or hide.</summary>
    protected internal override Result Apply(Page page)
    {
      var button = page.FindById(ButtonId);
      if (button != null) button.Visible = ButtonVisible;
      var command = page.FindById(CommandId);
      if (command != null) command.Visible = CommandVisible;
      return Result.Success;
    }

    public override string ToString()
    {
      return "action button " + ButtonId + (ButtonVisible ? " shown" : " hidden") + ", command " + CommandId + (CommandVisible ? " shown" : " hidden");
    }
  }

  public partial class CmdSetTextTemplateVisibility : Command
  {
    public CmdSetTextTemplateVisibility(string templateId, bool visible)
    {
      TemplateId = templateId;
      Visible = visible;
    }

    public string TemplateId { get; private set; }
    public bool Visible { get; private set; }

    protected internal override Result Apply(Page page)
    {
      var control = page.FindById(TemplateId);
      if (control != null) control.Visible = Visible;
      return Result.Success;
    }

    public override string ToString() { return "text template " + TemplateId + (Visible ? " shown" : " hidden"); }
  }

  public partial class CmdRemoveTab : Command
  {
    public CmdRemoveTab(string tabPaneId, string tabId)
    {
      TabPaneId = tabPaneId;
      TabId = tabId;
    }

    public string TabPaneId { get; private set; }
    public string TabId { get; private set; }

    protected internal override Result Apply(Page page)
    {
      var pane = page.FindById(TabPaneId) as TabPane;
      TabPage tab = pane == null ? null : pane.Pages[TabId];
      if (tab != null) pane.Pages.Remove(tab);
      return Result.Success;
    }

    public override string ToString() { return "remove tab " + TabPaneId + "/" + TabId; }
  }

  /// <summary>The base of the tree commands: they act on the page's tree of the id.</summary>
  public abstract partial class TreeCommand : Command
  {
    protected TreeCommand(string treeId, string nodeId)
    {
      TreeId = treeId;
      NodeId = nodeId;
    }

    public string TreeId { get; private set; }
    public string NodeId { get; private set; }

    protected internal override Result Apply(Page page)
    {
      var tree = page.FindById(TreeId) as Tree;
      return tree == null ? Result.Success : Apply(tree);
    }

    protected abstract Result Apply(Tree tree);
  }

  public partial class CmdAddRootTreeNode : TreeCommand
  {
    public CmdAddRootTreeNode(string treeId, TreeNodeWeb node) : base(treeId, node == null ? null : node.NodeId) { Node = node; }
    public TreeNodeWeb Node { get; private set; }

    protected override Result Apply(Tree tree)
    {
      if (Node != null) tree.Roots.Add(Node);
      return Result.Success;
    }

    public override string ToString() { return "tree " + TreeId + ": root " + Node; }
  }

  /// <summary>Adds a node under the parent node.</summary>
  public partial class CmdAddTreeNode : TreeCommand
  {
    public CmdAddTreeNode(string treeId, string parentNodeId, TreeNodeWeb node) : this(treeId, parentNodeId, node, false) { }

    public CmdAddTreeNode(string treeId, string parentNodeId, TreeNodeWeb node, bool selectNode) : base(treeId, parentNodeId)
    {
      Node = node;
      SelectNode = selectNode;
    }

    public TreeNodeWeb Node { get; private set; }
    /// <summary>The new node becomes the tree's selected node.</summary>
    public bool SelectNode { get; private set; }

    protected override Result Apply(Tree tree)
    {
      TreeNodeWeb parent = tree.FindNode(NodeId);
      if (Node == null) return Result.Success;
      if (parent == null) tree.Roots.Add(Node);
      else if (!parent.Children.Contains(Node)) parent.Children.Add(Node);
      if (SelectNode) tree.State.SelectedNodeId = Node.NodeId;
      return Result.Success;
    }

    public override string ToString() { return "tree " + TreeId + ": add " + Node + " under " + NodeId; }
  }

  /// <summary>The node's children are all sent.</summary>
  public partial class CmdNoMoreTreeNodes : TreeCommand
  {
    public CmdNoMoreTreeNodes(string treeId, string nodeId) : base(treeId, nodeId) { }

    protected override Result Apply(Tree tree)
    {
      TreeNodeWeb node = tree.FindNode(NodeId);
      if (node != null && node.Children.Count == 0) node.MightHaveChildren = false;
      return Result.Success;
    }

    public override string ToString() { return "tree " + TreeId + ": no more nodes under " + NodeId; }
  }

  /// <summary>Drops the node's children; the browser asks for them again.</summary>
  public partial class CmdResetNode : TreeCommand
  {
    public CmdResetNode(string treeId, string nodeId) : base(treeId, nodeId) { }

    protected override Result Apply(Tree tree)
    {
      TreeNodeWeb node = tree.FindNode(NodeId);
      if (node != null)
      {
        node.Children.Clear();
        node.MightHaveChildren = true;
      }
      return Result.Success;
    }

    public override string ToString() { return "tree " + TreeId + ": reset " + NodeId; }
  }

  public partial class CmdTreeSelectNode : TreeCommand
  {
    public CmdTreeSelectNode(string treeId, string nodeId) : base(treeId, nodeId) { }

    protected override Result Apply(Tree tree)
    {
      tree.State.SelectedNodeId = NodeId;
      return Result.Success;
    }

    public override string ToString() { return "tree " + TreeId + ": select " + NodeId; }
  }

  public partial class CmdNetworkViewerPopulate : Command
  {
    public CmdNetworkViewerPopulate(string browserId, string nodeId)
    {
      BrowserId = browserId;
      NodeId = nodeId;
      Items = new System.Collections.ArrayList();
    }

    /// <summary>The connections of the node to show.</summary>
    public System.Collections.ArrayList Items { get; private set; }

    public string BrowserId { get; private set; }
    public string NodeId { get; private set; }
    public override string ToString() { return "network browser " + BrowserId + ": populate " + NodeId + " with " + Items.Count + " connection(s)" + (Items.Count == 0 ? "" : ": " + string.Join(", ", Items.ToArray())); }
  }

  /// <summary>Puts new content (a view's controls) into a container of the page.</summary>
  public abstract partial class CmdSwapContentBase : Command
  {
    protected CmdSwapContentBase(string destination)
    {
      Destination = destination;
      Content = new System.Web.UI.Control();
    }

    /// <summary>The id of the container that gets the content.</summary>
    public string Destination { get; private set; }
    public System.Web.UI.Control Content { get; private set; }
  }

  /// <summary>Swaps a container's content for the view at the url.</summary>
  public partial class CmdSwapView : CmdSwapContentBase
  {
    public CmdSwapView(string destination, string url) : base(destination) { URL = url; }
    public string URL { get; private set; }
    public override string ToString() { return "swap " + Destination + " to " + URL; }
  }
}
