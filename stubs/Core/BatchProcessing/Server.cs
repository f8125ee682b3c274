// Stand-in for the platform's batch processing (Welririx.Core.BatchProcessing): the servers that
// run batch tasks, rows of the store's Server table; one of them may be the default.
using Welririx.Core.Business;

namespace Welririx.Core.BatchProcessing
{
  public partial interface IServer : IComponent
  {
    int ServerKey { get; set; }
    string ServerName { get; set; }
    bool IsDefault { get; set; }
  }

  public partial interface IServerCollection : IComponentCollection
  {
  }

  public partial class Server : DataComponent, IServer
  {
    public Server() : base("Server", "ServerKey") { }

    public int ServerKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public string ServerName
    {
      get { return Get<string>("ServerName"); }
      set { SetValue("ServerName", value); }
    }

    public bool IsDefault
    {
      get { return Get<bool>("IsDefault"); }
      set { SetValue("IsDefault", value); }
    }
  }

  /// <summary>Every server of the store, by key.</summary>
  public partial class ServerCollection : DataComponentCollection<Server>, IServerCollection
  {
    public override Result Load()
    {
      Result result = LoadWhere(row => true);
      Items.Sort((a, b) => a.ServerKey.CompareTo(b.ServerKey));
      return result;
    }
  }
}
