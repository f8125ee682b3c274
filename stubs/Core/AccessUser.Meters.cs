// Stand-in for the platform's signed-in user (Welririx.Core.AccessControl): access rights by
// right id or by path. The host's user holds every right; licence checks stay answering false.
namespace Welririx.Core.AccessControl
{
  public partial interface IAccessUser
  {
    bool HasAccess(int rightId);
    bool HasAccess(params string[] path);
  }

  public partial class AccessUser
  {
    public bool HasAccess(int rightId)
    {
      return true;
    }

    public bool HasAccess(params string[] path)
    {
      return path != null && path.Length > 0;
    }
  }
}
