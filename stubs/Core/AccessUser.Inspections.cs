// Stand-in for the platform's signed-in user (Welririx.Core.AccessControl): the user's database
// provider, which the data sources and schema loaders take, and rights asked for by their full path.
using Welririx.Core.Data;

namespace Welririx.Core.AccessControl
{
  public partial interface IAccessUser
  {
    DBProvider GetProvider();
    bool HaveAccRight(string path);
  }

  public partial class AccessUser
  {
    DBProvider m_Provider;

    /// <summary>The provider of the user's connection; one per user.</summary>
    public DBProvider GetProvider()
    {
      return m_Provider ?? (m_Provider = new DBProvider());
    }

    /// <summary>Whether the user holds the right of the path ("Group/Type/Add"), as HasAccess answers.</summary>
    public bool HaveAccRight(string path)
    {
      return HasAccess(path);
    }
  }
}
