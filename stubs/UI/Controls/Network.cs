// Stand-in for the web platform's network browser items (Welririx.UI.Web.Controls): the
// connections a network browser shows under a node, and the items sent to the map drawer.
namespace Welririx.UI.Web.Controls
{
  /// <summary>A connection of a network node to another: the node, the one it connects to, and the direction.</summary>
  public partial class NetworkConnection
  {
    public NetworkConnection(string nodeKey, string text, object nodeType, string connectedNodeId, string connectedText,
      object connectedType, string iconUrl, bool upstream)
    {
      NodeKey = nodeKey;
      Text = text;
      NodeType = nodeType;
      ConnectedNodeId = connectedNodeId;
      ConnectedText = connectedText;
      ConnectedType = connectedType;
      IconUrl = iconUrl;
      Upstream = upstream;
    }

    public string NodeKey { get; private set; }
    public string Text { get; private set; }
    public object NodeType { get; private set; }
    public string ConnectedNodeId { get; private set; }
    public string ConnectedText { get; private set; }
    public object ConnectedType { get; private set; }
    public string IconUrl { get; private set; }
    public bool Upstream { get; private set; }

    public override string ToString() { return (Upstream ? "up " : "down ") + NodeKey + " \"" + Text + "\" - " + ConnectedNodeId; }
  }

  /// <summary>A record the map drawer draws: the component and its key.</summary>
  public partial class DirectMapDrawerCallItem
  {
    public object Key { get; set; }
    public string Moniker { get; set; }
  }
}
