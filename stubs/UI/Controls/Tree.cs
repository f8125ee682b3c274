// Stand-in for the web platform's tree control (Welririx.UI.Web.Controls.Tree): nodes the applet
// adds through tree commands, and the node the user acted on as the tree's posted value.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Welririx.UI.Web.Controls
{
  public partial class TreeNodeWeb
  {
    public TreeNodeWeb(string nodeId, string text)
    {
      NodeId = nodeId;
      Text = text;
      Children = new List<TreeNodeWeb>();
      ContextMenu = new MenuCommandCollection();
      MightHaveChildren = true;
    }

    public string NodeId { get; set; }
    public string Text { get; set; }
    public string IconUrl { get; set; }
    /// <summary>The node shows an expander; the browser asks for its children when opened.</summary>
    public bool MightHaveChildren { get; set; }
    public bool IsInitiallyExpanded { get; set; }
    public bool IsSortedByText { get; set; }
    public List<TreeNodeWeb> Children { get; private set; }
    public MenuCommandCollection ContextMenu { get; private set; }

    /// <summary>This node or the descendant with the id, or null.</summary>
    public TreeNodeWeb Find(string nodeId)
    {
      if (NodeId == nodeId) return this;
      foreach (TreeNodeWeb child in Children)
      {
        TreeNodeWeb found = child.Find(nodeId);
        if (found != null) return found;
      }
      return null;
    }

    /// <summary>The node's id and text, then its children in brackets: the part of the tree it holds.</summary>
    public override string ToString()
    {
      string node = NodeId + " \"" + Text + "\"";
      return Children.Count == 0 ? node : node + " [" + string.Join(", ", Children) + "]";
    }
  }

  /// <summary>The tree's posted value: the node the user selected or acted on.</summary>
  public partial class TreeSelectionState
  {
    public string ActionNodeId { get; set; }
    public string SelectedNodeId { get; set; }
  }

  public partial class Tree : ValueWebControl
  {
    public Tree()
    {
      Roots = new List<TreeNodeWeb>();
      State = new TreeSelectionState();
    }

    public List<TreeNodeWeb> Roots { get; private set; }
    public TreeSelectionState State { get; private set; }

    /// <summary>The selection state; a posted node id becomes the action (and selected) node.</summary>
    public override object Value
    {
      get { return State; }
      set
      {
        if (value is TreeSelectionState) { State = (TreeSelectionState) value; return; }
        State.ActionNodeId = State.SelectedNodeId = value == null ? null : value.ToString();
      }
    }

    public TreeNodeWeb FindNode(string nodeId)
    {
      return Roots.Select(r => r.Find(nodeId)).FirstOrDefault(n => n != null);
    }
  }
}
