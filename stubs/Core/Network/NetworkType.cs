// Stand-in for the platform's network model (Welririx.Core.Network): the kinds of utility network
// a node belongs to, and the list of mains the network browser's client sends back.
using System;
using System.Linq;

namespace Welririx.Core.Network
{
  /// <summary>
  /// A kind of utility network. Shown to the browser's client by its name (the network browser
  /// takes the original node's type as text).
  /// </summary>
  public struct NetworkType : IEquatable<NetworkType>
  {
    readonly string m_Name;

    NetworkType(string name)
    {
      m_Name = name;
    }

    public static readonly NetworkType WaterDistribution = new NetworkType("WaterDistribution");
    public static readonly NetworkType WasteWater = new NetworkType("WasteWater");
    public static readonly NetworkType StormWater = new NetworkType("StormWater");
    public static readonly NetworkType IndWasteWater = new NetworkType("IndWasteWater");

    /// <summary>The name; "" for a network of no kind (the default value).</summary>
    public string Name { get { return m_Name ?? ""; } }

    public bool Equals(NetworkType other) { return Name == other.Name; }
    public override bool Equals(object obj) { return obj is NetworkType && Equals((NetworkType) obj); }
    public override int GetHashCode() { return Name.GetHashCode(); }
    public override string ToString() { return Name; }
    public static bool operator ==(NetworkType a, NetworkType b) { return a.Equals(b); }
    public static bool operator !=(NetworkType a, NetworkType b) { return !a.Equals(b); }
    public static implicit operator string(NetworkType type) { return type.Name; }
  }

  public static partial class NetworkUtilities
  {
    /// <summary>
    /// The asset keys of a mains list as the client sends it: URL-escaped, separated by commas
    /// (or semicolons); empty entries are dropped.
    /// </summary>
    public static string[] UnescapeMainsList(string mains)
    {
      if (string.IsNullOrEmpty(mains))
        return new string[0];
      return Uri.UnescapeDataString(mains).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
        .Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
    }
  }
}
