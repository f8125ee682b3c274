// Stand-in for the platform's signed-in user (Welririx.Core.AccessControl): access rights by path.
// A right is held unless a row of the store's DeniedRight table (User, Path) takes it away;
// licence checks stay answering false.
using System;
using Welririx.Core.Data;

namespace Welririx.Core.AccessControl
{
  public partial interface IAccessUser
  {
    bool HasAccess(params string[] path);
  }

  public partial class AccessUser
  {
    public bool HasAccess(params string[] path)
    {
      if (path == null || path.Length == 0)
        return false;
      string joined = string.Join("/", path);
      return !IsDenied(r => string.Equals(Converter.CastToString(DataStore.Get(r, "Path")), joined, StringComparison.OrdinalIgnoreCase));
    }
  }
}
