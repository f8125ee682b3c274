// Stand-in for the web platform's business component base (Welririx.Core.Business): a component
// keeps its values in a row and loads, inserts, updates and deletes that row in the in-memory
// store (DataStore); collections load the rows that match a filter. Transactions go to the store.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core.Data;
using Welririx.Core.AccessControl;

namespace Welririx.Core.Business
{
  public partial interface IComponent
  {
    IAccessUser CurrentUser { get; set; }
    /// <summary>The component's class name, as NewComponent takes it.</summary>
    string MonikerName { get; }
    int PrimaryKey { get; set; }
    /// <summary>When the component was first stored.</summary>
    DateTime AddedDateTime { get; }
    object GetProperty(string path);
    T GetProperty<T>(string path);
    Result SetProperty(string path, object value);
    Result Load();
    Result LoadByKey();
    Result LoadByID();
    void SetDirty();
    Result Add();
    Result Update();
    Result Delete();
    Result Clear();
    Result CopyFrom(object source);
    Result BeginTransaction();
    Result BeginTransaction(string name);
    Result CommitTransaction();
    Result CommitTransaction(string name);
    Result RollBackTransaction();
    Result RollBackTransaction(string name);
  }

  /// <summary>A value of a code table, such as a manufacturer.</summary>
  public partial interface IComponentCode
  {
    string Code { get; set; }
    string Description { get; }
  }

  public partial interface IComponentCollection : IComponent, IEnumerable
  {
    int Count { get; }
    Result Add(IComponent item);
    /// <summary>Adds each component of the list that is of the collection's kind.</summary>
    Result Add(ComponentList list);
  }

  /// <summary>What components and collections share: the user and the store's transactions.</summary>
  public abstract partial class ComponentBase : IComponent
  {
    public IAccessUser CurrentUser { get; set; }
    public string MonikerName { get { return GetType().FullName; } }
    public abstract int PrimaryKey { get; set; }
    public virtual DateTime AddedDateTime { get { return DateTime.MinValue; } }

    public abstract Result Load();
    public abstract Result LoadByKey();
    /// <summary>Loads the component by what identifies it; its key unless the component says otherwise.</summary>
    public virtual Result LoadByID() { return LoadByKey(); }

    /// <summary>Marks the component as changed by its caller, so a store writes it.</summary>
    public void SetDirty() { IsDirty = true; }
    public bool IsDirty { get; private set; }
    public abstract Result Add();
    public abstract Result Update();
    public abstract Result Delete();
    public abstract Result Clear();
    public abstract Result CopyFrom(object source);

    protected Result NotSupported(string operation)
    {
      return new Result(this, 1, ResultSeverity.Error, GetType().Name + " does not " + operation + ".");
    }

    /// <summary>Reads a dotted property path; it may start with the component's own name.</summary>
    public object GetProperty(string path) { return PropertyPath.Get(this, OwnPath(path)); }
    public T GetProperty<T>(string path) { return (T) GetProperty(path); }
    public Result SetProperty(string path, object value)
    {
      PropertyPath.Set(this, OwnPath(path), value);
      return Result.Success;
    }

    string OwnPath(string path)
    {
      int dot = path.IndexOf('.');
      if (dot < 0 || GetType().GetProperty(path.Substring(0, dot)) != null) return path;
      string head = path.Substring(0, dot);
      return head == GetType().Name ? path.Substring(dot + 1) : path;
    }

    public Result BeginTransaction() { return BeginTransaction(null); }
    public Result BeginTransaction(string name) { DataStore.BeginTransaction(name); return Result.Success; }
    public Result CommitTransaction() { return CommitTransaction(null); }
    public Result CommitTransaction(string name) { return DataStore.Commit(name); }
    public Result RollBackTransaction() { return RollBackTransaction(null); }
    public Result RollBackTransaction(string name) { return DataStore.Rollback(name); }
  }

  public abstract partial class DataComponent : ComponentBase
  {
    readonly string m_Table;
    readonly string m_KeyField;
    readonly Dictionary<string, DataComponent> m_Refs = new Dictionary<string, DataComponent>(StringComparer.OrdinalIgnoreCase);
    protected StoreRow Values = new StoreRow();
    /// <summary>The result code of a delete that a reference to the row refuses.</summary>
    public const long ConstraintViolationCode = 6012;
    // A reference of another component (see Ref); its values are those of the record its key names.
    bool m_IsRef;
    // The key was set on a component that held nothing else, or changed on a reference: the row of
    // the key is read when a value is first asked for (values set since stay).
    bool m_ByKey;

    protected DataComponent(string table, string keyField)
    {
      m_Table = table;
      m_KeyField = keyField;
      DataStore.Register(table, keyField);
    }

    public string TableName { get { return m_Table; } }

    public override int PrimaryKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    protected int KeyValue
    {
      get { return Converter.CastToInt(DataStore.Get(Values, m_KeyField)); }
      set
      {
        if (m_IsRef && KeyValue > 0 && value != KeyValue
          || Values.Keys.All(k => string.Equals(k, m_KeyField, StringComparison.OrdinalIgnoreCase)) && m_Refs.Values.All(r => r.KeyValue == 0))
        {
          Values = new StoreRow();
          m_Refs.Clear();
          m_ByKey = true;
        }
        SetValue(m_KeyField, value);
      }
    }

    protected object GetValue(string field)
    {
      if (!string.Equals(field, m_KeyField, StringComparison.OrdinalIgnoreCase))
        ReadByKey();
      return DataStore.Get(Values, field);
    }

    /// <summary>Reads the row of a key set alone (see m_ByKey), keeping the values set since.</summary>
    void ReadByKey()
    {
      if (!m_ByKey)
        return;
      m_ByKey = false;
      StoreRow row = DataStore.Find(m_Table, m_KeyField, KeyValue);
      if (row == null)
        return;
      StoreRow set = Values;
      LoadFrom(row);
      foreach (var v in set) Values[v.Key] = v.Value;
    }
    protected void SetValue(string field, object value) { Values[field] = value; }
    protected T Get<T>(string field) { return (T) Converter.ConvertToType(GetValue(field), typeof(T)); }

    /// <summary>
    /// The component that a column refers to by key, loaded from its row when there is one. A key
    /// set on it goes into the column when the component is stored.
    /// </summary>
    protected T Ref<T>(string column) where T : DataComponent, new()
    {
      DataComponent r;
      if (!m_Refs.TryGetValue(column, out r))
      {
        r = new T();
        int key = Converter.CastToInt(GetValue(column));
        StoreRow row = key > 0 ? DataStore.Find(r.m_Table, r.m_KeyField, key) : null;
        if (row != null)
          r.LoadFrom(row);
        else
          r.KeyValue = key;
        r.m_IsRef = true;
        m_Refs[column] = r;
      }
      r.CurrentUser = CurrentUser;
      return (T) r;
    }

    public override Result Load() { return LoadByKey(); }

    /// <summary>Loads the row whose key the component holds; NoDataFound when there is none.</summary>
    public override Result LoadByKey()
    {
      StoreRow row = DataStore.Find(m_Table, m_KeyField, KeyValue);
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }

    /// <summary>Called after the values were loaded or copied, so dependent objects can reset.</summary>
    protected virtual void OnLoaded() { }

    /// <summary>Fills the component from a stored row, as a collection's load does.</summary>
    public void LoadFrom(StoreRow row)
    {
      m_ByKey = false;
      Values = new StoreRow(row);
      m_Refs.Clear();
      OnLoaded();
    }

    /// <summary>Copies all values, the key and the keys of its references included, from another component of the same kind.</summary>
    public override Result CopyFrom(object other)
    {
      DataComponent c = other as DataComponent;
      if (c == null || c.m_Table != m_Table)
        return new Result(this, 1, ResultSeverity.Error, "Cannot copy from " + (other == null ? "null" : other.GetType().Name) + ".");
      c.ReadByKey();
      c.StoreRefs();
      LoadFrom(c.Values);
      return Result.Success;
    }

    void StoreRefs()
    {
      foreach (var r in m_Refs)
        Values[r.Key] = r.Value.KeyValue;
    }

    /// <summary>Empties the values, the key included.</summary>
    public override Result Clear()
    {
      LoadFrom(new StoreRow());
      return Result.Success;
    }

    /// <summary>Stores the values as a new row under the next free key.</summary>
    public override Result Add() { return Insert(); }

    public override DateTime AddedDateTime { get { return Get<DateTime>("AddedDateTime"); } }

    protected Result Insert()
    {
      StoreRefs();
      // A new record: the key set before names no record to read.
      m_ByKey = false;
      if (GetValue("AddedDateTime") == null)
        SetValue("AddedDateTime", DateTime.Now);
      SetValue(m_KeyField, DataStore.NextKey(m_Table, m_KeyField));
      DataStore.Table(m_Table).Add(new StoreRow(Values));
      return Result.Success;
    }

    /// <summary>Stores the values over the row of the component's key.</summary>
    public override Result Update()
    {
      ReadByKey();
      StoreRefs();
      StoreRow row = DataStore.Find(m_Table, m_KeyField, KeyValue);
      if (row == null)
        return Result.NoDataFound;
      row.Clear();
      foreach (var v in Values) row[v.Key] = v.Value;
      return Result.Success;
    }

    static bool s_AllReferencesKnown;

    /// <summary>Makes one component of each kind, once, so that each registers its table's references.</summary>
    static void RegisterAllReferences()
    {
      if (s_AllReferencesKnown) return;
      s_AllReferencesKnown = true;
      DataStore.KeepingTables(() =>
      {
        foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
        {
          Type[] types;
          try { types = a.GetTypes(); }
          catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
          foreach (Type t in types.Where(t => typeof(DataComponent).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null))
          {
            try { Activator.CreateInstance(t); }
            catch (Exception) { }
          }
        }
      });
    }

    /// <summary>Deletes the component's row; refused with the constraint code while another row refers to it.</summary>
    public override Result Delete()
    {
      StoreRow row = DataStore.Find(m_Table, m_KeyField, KeyValue);
      if (row == null)
        return Result.NoDataFound;
      RegisterAllReferences();
      if (DataStore.IsReferenced(m_Table, m_KeyField, KeyValue))
        return new Result(this, ConstraintViolationCode, ResultSeverity.Error, "The " + m_Table + " is in use and cannot be deleted.");
      DataStore.Table(m_Table).Remove(row);
      return Result.Success;
    }
  }

  /// <summary>Reads and writes dotted property paths of objects, converting the value set.</summary>
  public static partial class PropertyPath
  {
    /// <summary>The public property of the name, or one its interfaces declare (an explicit implementation).</summary>
    public static System.Reflection.PropertyInfo Find(Type type, string name)
    {
      System.Reflection.PropertyInfo p = null;
      try { p = type.GetProperty(name); }
      catch (System.Reflection.AmbiguousMatchException) { p = type.GetProperties().First(x => x.Name == name); }
      return p ?? type.GetInterfaces().Select(i => i.GetProperty(name)).FirstOrDefault(x => x != null);
    }

    public static object Get(object target, string path)
    {
      foreach (string part in path.Split('.'))
      {
        if (target == null) return null;
        var p = Find(target.GetType(), part);
        if (p == null) throw new ArgumentException("No property " + part + " on " + target.GetType().Name);
        target = p.GetValue(target, null);
      }
      return target;
    }

    public static void Set(object target, string path, object value)
    {
      int dot = path.LastIndexOf('.');
      if (dot >= 0) target = Get(target, path.Substring(0, dot));
      string name = path.Substring(dot + 1);
      if (target == null) throw new ArgumentException("Nothing to set " + path + " on");
      var p = Find(target.GetType(), name);
      if (p == null) throw new ArgumentException("No property " + name + " on " + target.GetType().Name);
      p.SetValue(target, Converter.ConvertToType(value, p.PropertyType), null);
    }
  }

  /// <summary>A code held in one field of its owner's row; its description comes from the code table.</summary>
  public partial class ComponentCode : IComponentCode
  {
    readonly Func<object> m_Get;
    readonly Action<object> m_Set;
    readonly string m_CodeTable;

    public ComponentCode(string codeTable, Func<object> get, Action<object> set)
    {
      m_CodeTable = codeTable;
      m_Get = get;
      m_Set = set;
    }

    public string Code
    {
      get { return Converter.CastToString(m_Get()); }
      set { m_Set(value); }
    }

    public string Description
    {
      get { return Converter.CastToString(DataStore.Get(DataStore.Find(m_CodeTable, "Code", Code), "Description")); }
    }

    public override string ToString() { return Code; }
  }

  /// <summary>A list of components of one kind, loaded from the rows that match a filter.</summary>
  public abstract partial class DataComponentCollection<T> : ComponentBase, IComponentCollection, IEnumerable<T>, ICollection where T : DataComponent, new()
  {
    protected readonly List<T> Items = new List<T>();
    public int Count { get { return Items.Count; } }
    void ICollection.CopyTo(Array array, int index) { ((ICollection) Items).CopyTo(array, index); }
    bool ICollection.IsSynchronized { get { return false; } }
    object ICollection.SyncRoot { get { return Items; } }
    public T this[int index] { get { return Items[index]; } }

    /// <summary>A collection has no key of its own.</summary>
    public override int PrimaryKey { get; set; }
    public override Result LoadByKey() { return Load(); }
    public override Result Update() { return NotSupported("update as a whole"); }
    public override Result Delete() { return NotSupported("delete as a whole"); }
    public override Result CopyFrom(object source) { return NotSupported("copy"); }

    public override Result Add() { return NotSupported("add as a whole"); }

    public override Result Clear()
    {
      Items.Clear();
      return Result.Success;
    }

    public Result Add(IComponent item)
    {
      T t = item as T;
      if (t == null)
        return new Result(this, 1, ResultSeverity.Error, "Not a " + typeof(T).Name);
      Items.Add(t);
      return Result.Success;
    }

    public Result Add(ComponentList list)
    {
      foreach (System.Collections.DictionaryEntry entry in list)
      {
        T t = entry.Value as T;
        if (t != null) Items.Add(t);
      }
      return Result.Success;
    }

    /// <summary>Loads the rows that match the operatives, in their order-by order.</summary>
    public Result Load(DBOperativeCollection operatives)
    {
      var probe = new T();
      List<StoreRow> rows = Data.Query.Select(probe.TableName, operatives);
      LoadRows(rows);
      return rows.Count == 0 ? Result.NoDataFound : Result.Success;
    }

    protected Result LoadWhere(Func<StoreRow, bool> filter)
    {
      var probe = new T();
      LoadRows(DataStore.Table(probe.TableName).Where(filter).ToList());
      return Result.Success;
    }

    void LoadRows(IEnumerable<StoreRow> rows)
    {
      Items.Clear();
      foreach (StoreRow row in rows)
      {
        var item = new T();
        item.CurrentUser = CurrentUser;
        item.LoadFrom(row);
        Items.Add(item);
      }
    }

    public IEnumerator<T> GetEnumerator() { return Items.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return Items.GetEnumerator(); }
  }
}
