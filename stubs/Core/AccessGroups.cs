// Stand-in for the platform's security administration (Welririx.Core.AccessControl): access
// groups in a tree (a group's path is its ancestors' names and its own, joined by '/') and the
// access items (named rights) inside them, kept in the store's AccessGroup and AccessItem tables.
using System.Linq;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Core.AccessControl
{
  public partial interface IAccessGroup : IComponent
  {
    int AccessGroupKey { get; set; }
    string AccessGroupName { get; set; }
    IAccessGroup AccessGroupParent { get; }
    /// <summary>The group whose items a new group copies.</summary>
    int SourceGroupKey { get; set; }
    bool Display { get; set; }
    /// <summary>Stores the group under its parent with an access item of its own name; gives its key.</summary>
    Result addAccessGrp(ref int key);
    /// <summary>Deletes the group of the key with its items and its sub-groups.</summary>
    Result DeleteAccessGrp(int key);
  }

  public partial interface IAccessGroupCollection : IComponentCollection
  {
    /// <summary>Copies the items of the source group into the target group; count gives how many.</summary>
    Result CopyGroups(int sourceGroupKey, int targetGroupKey, ref int count);
  }

  public partial interface IAccessItem : IComponent
  {
    int AccessId { get; set; }
    string AccessName { get; set; }
    IAccessGroup AccessGroup { get; }
  }

  public partial class AccessGroup : DataComponent, IAccessGroup
  {
    public AccessGroup() : base("AccessGroup", "AccessGroupKey")
    {
    }

    public int AccessGroupKey { get { return KeyValue; } set { KeyValue = value; } }
    public string AccessGroupName { get { return Get<string>("AccessGroupName"); } set { SetValue("AccessGroupName", value); } }
    public IAccessGroup AccessGroupParent { get { return Ref<AccessGroup>("AccessGroupParent"); } }
    public int SourceGroupKey { get { return Get<int>("SourceGroupKey"); } set { SetValue("SourceGroupKey", value); } }
    public bool Display { get { return Get<bool>("Display"); } set { SetValue("Display", value); } }

    public Result addAccessGrp(ref int key)
    {
      Result result = Add();
      key = AccessGroupKey;
      if (result.IsSuccess)
      {
        var item = new AccessItem { CurrentUser = CurrentUser, AccessName = AccessGroupName };
        item.AccessGroup.AccessGroupKey = key;
        result += item.Add();
      }
      return result;
    }

    public Result DeleteAccessGrp(int key)
    {
      foreach (StoreRow child in DataStore.Table("AccessGroup").Where(r => Converter.CastToInt(DataStore.Get(r, "AccessGroupParent")) == key).ToList())
        DeleteAccessGrp(Converter.CastToInt(DataStore.Get(child, "AccessGroupKey")));
      DataStore.Table("AccessItem").RemoveAll(r => Converter.CastToInt(DataStore.Get(r, "AccessGroup")) == key);
      StoreRow row = DataStore.Find("AccessGroup", "AccessGroupKey", key);
      if (row == null)
        return Result.NoDataFound;
      DataStore.Table("AccessGroup").Remove(row);
      return Result.Success;
    }

    /// <summary>The key of the group at the path ("A/B/C"); 0 when there is none.</summary>
    internal static int FindGroup(string path)
    {
      int parent = 0;
      foreach (string name in path.Split(new[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries))
      {
        StoreRow row = DataStore.Table("AccessGroup").FirstOrDefault(r =>
          Converter.CastToInt(DataStore.Get(r, "AccessGroupParent")) == parent &&
          Converter.CastToString(DataStore.Get(r, "AccessGroupName")) == name);
        if (row == null)
          return 0;
        parent = Converter.CastToInt(DataStore.Get(row, "AccessGroupKey"));
      }
      return parent;
    }
  }

  public partial class AccessGroupCollection : DataComponentCollection<AccessGroup>, IAccessGroupCollection
  {
    public override Result Load()
    {
      return LoadWhere(row => true);
    }

    public Result CopyGroups(int sourceGroupKey, int targetGroupKey, ref int count)
    {
      count = 0;
      Result result = Result.Success;
      foreach (StoreRow row in DataStore.Table("AccessItem").Where(r => Converter.CastToInt(DataStore.Get(r, "AccessGroup")) == sourceGroupKey).ToList())
      {
        var item = new AccessItem { CurrentUser = CurrentUser, AccessName = Converter.CastToString(DataStore.Get(row, "AccessName")) };
        item.AccessGroup.AccessGroupKey = targetGroupKey;
        result += item.Add();
        count++;
      }
      return result;
    }
  }

  public partial class AccessItem : DataComponent, IAccessItem
  {
    public AccessItem() : base("AccessItem", "AccessId")
    {
    }

    public int AccessId { get { return KeyValue; } set { KeyValue = value; } }
    public string AccessName { get { return Get<string>("AccessName"); } set { SetValue("AccessName", value); } }
    public IAccessGroup AccessGroup { get { return Ref<AccessGroup>("AccessGroup"); } }
  }

  public partial interface IAccessUser
  {
    /// <summary>The key of the access group at the path; 0 with an error result when there is none.</summary>
    int GetGroupId(string path, ref Result result);
    /// <summary>
    /// The id of the access item at the path (its groups' path, then its name); 0 with result
    /// code 2934001 when there is none.
    /// </summary>
    int GetAccessId(string path, ref Result result);
  }

  public partial class AccessUser
  {
    public int GetGroupId(string path, ref Result result)
    {
      int key = AccessGroup.FindGroup(path ?? "");
      result = key > 0 ? Result.Success : new Result(null, 2934002, ResultSeverity.Error, "No access group " + path);
      return key;
    }

    public int GetAccessId(string path, ref Result result)
    {
      path = path ?? "";
      int slash = path.LastIndexOf('/');
      int group = slash < 0 ? 0 : AccessGroup.FindGroup(path.Substring(0, slash));
      string name = path.Substring(slash + 1);
      StoreRow row = group == 0 ? null : DataStore.Table("AccessItem").FirstOrDefault(r =>
        Converter.CastToInt(DataStore.Get(r, "AccessGroup")) == group && Converter.CastToString(DataStore.Get(r, "AccessName")) == name);
      if (row == null)
      {
        result = new Result(null, 2934001, ResultSeverity.Error, "No access item " + path);
        return 0;
      }
      result = Result.Success;
      return Converter.CastToInt(DataStore.Get(row, "AccessId"));
    }
  }
}
