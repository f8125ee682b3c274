// Stand-in for the platform's signed-in user, for the asset browser: access rights (a right is
// held unless the store's DeniedRight table takes it from the user), the user's settings and
// assigned licences (none: licence checks stay in force); the employee the user is (the
// Employee row whose EmployeeID is the user name).
using System;
using System.Linq;
using Welririx.Core.Data;

namespace Welririx.Core.AccessControl
{
  public partial interface IAccessUser
  {
    bool HasAccess(int accessId);
    bool HasAssignedServerLicense(string product);
    UserInfo UserInfo { get; }
    Welririx.Resources.IEmployee Employee { get; }
  }

  public partial class AccessUser
  {
    /// <summary>Whether the user holds the right; rows of DeniedRight (User, AccessId) take rights away.</summary>
    public bool HasAccess(int accessId)
    {
      return !IsDenied(r => DataStore.Get(r, "AccessId") != null && Converter.CastToInt(DataStore.Get(r, "AccessId")) == accessId);
    }

    /// <summary>Whether a DeniedRight row of the user that names the right takes it away.</summary>
    bool IsDenied(Func<StoreRow, bool> namesRight)
    {
      return DataStore.HasTable("DeniedRight") && DataStore.Table("DeniedRight").Any(r => namesRight(r)
        && string.Equals(Converter.CastToString(DataStore.Get(r, "User")), UserName, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>The licence server is not here, so no licence is ever assigned.</summary>
    public bool HasAssignedServerLicense(string product)
    {
      return false;
    }

    /// <summary>The employee whose employee id is the user name; an empty one when there is none.</summary>
    public Welririx.Resources.IEmployee Employee
    {
      get
      {
        var employee = new Welririx.Resources.Employee { CurrentUser = this };
        employee.EmployeeID = UserName;
        return employee;
      }
    }

    UserInfo m_UserInfo;
    public UserInfo UserInfo { get { return m_UserInfo ?? (m_UserInfo = new UserInfo()); } }
  }

  /// <summary>The user's settings: the database provider the user's queries go to.</summary>
  public partial class UserInfo
  {
    public UserInfo()
    {
      UsersDefaultProvider = "Default";
    }

    public string UsersDefaultProvider { get; set; }
  }
}
