// Stand-in for the platform's business component base (Welririx.Core.Business), for the
// inspection screens: whether a component holds a stored record, and storing every item of a
// collection at once.
using System.Linq;
using Welririx.Core.Data;

namespace Welririx.Core.Business
{
  public partial interface IComponent
  {
    /// <summary>True when the component holds a record that is in the store.</summary>
    bool IsLoaded { get; }
  }

  public partial interface IComponentCollection
  {
    /// <summary>Stores each item over its row; stops at the first that fails.</summary>
    Result UpdateAll(params object[] args);
  }

  public abstract partial class ComponentBase
  {
    public virtual bool IsLoaded { get { return false; } }
  }

  public abstract partial class DataComponent
  {
    public override bool IsLoaded
    {
      get { return KeyValue > 0 && DataStore.Find(m_Table, m_KeyField, KeyValue) != null; }
    }
  }

  public abstract partial class DataComponentCollection<T>
  {
    public override bool IsLoaded { get { return Items.Any(i => i.IsLoaded); } }

    public Result UpdateAll(params object[] args)
    {
      Result result = Result.Success;
      foreach (T item in Items)
      {
        result += item.Update();
        if (!result.IsSuccess) break;
      }
      return result;
    }
  }
}

namespace Welririx.Core.Business
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using Welririx.Core.Data.Mapping;

  // For inspection creation: copies without the key, items made inside a collection, items taken
  // out by key, the component's columns by name, a load by filters and sort list, and
  // collections that travel with their owner.
  public partial interface IComponent
  {
    /// <summary>Copies the values; the key only when copyKey (a copy to be added keeps none).</summary>
    Result CopyFrom(object source, bool copyKey, bool copyChildren);
    Result CopyFrom(object source, bool copyKey, bool copyChildren, bool copyReferences);
    /// <summary>Whether the component's collections are copied and stored with it.</summary>
    bool ProcessCollectionsRecursively { get; set; }
    /// <summary>The component's columns (its properties), by name.</summary>
    ComponentSchemaTable GetTheSchemaTable();
  }

  public partial interface IComponentCollection
  {
    /// <summary>A new item of the collection's kind, taken into its list (not stored).</summary>
    IComponent NewChild();
    /// <summary>Takes the item of the key out of the list; NoDataFound when none has it.</summary>
    Result RemoveByKey(object key);
    /// <summary>Loads the records that meet both filters, in the sort list's order.</summary>
    Result Load(Data.DBOperativeCollection filter, Data.DBOperativeCollection filter2, Data.DBOperativeCollection sort, bool distinct, bool keysOnly, MappingScope scope);
  }

  public abstract partial class ComponentBase
  {
    public bool ProcessCollectionsRecursively { get; set; }

    public virtual Result CopyFrom(object source, bool copyKey, bool copyChildren)
    {
      Result result = CopyFrom(source);
      if (result.IsSuccess && !copyKey)
        PrimaryKey = 0;
      return result;
    }

    public Result CopyFrom(object source, bool copyKey, bool copyChildren, bool copyReferences)
    {
      return CopyFrom(source, copyKey, copyChildren);
    }

    public ComponentSchemaTable GetTheSchemaTable()
    {
      return new ComponentSchemaTable(GetType());
    }
  }

  /// <summary>The columns of a component: its public properties.</summary>
  public partial class ComponentSchemaTable
  {
    public ComponentSchemaTable(Type type)
    {
      Columns = new ComponentSchemaColumns(type);
    }

    public ComponentSchemaColumns Columns { get; private set; }
  }

  public partial class ComponentSchemaColumns
  {
    readonly Type m_Type;

    internal ComponentSchemaColumns(Type type) { m_Type = type; }

    /// <summary>The column of the common id (a property name); null when the component has none.</summary>
    public System.Reflection.PropertyInfo GetByCommonId(string commonId)
    {
      return PropertyPath.Find(m_Type, commonId);
    }
  }

  public abstract partial class DataComponentCollection<T>
  {
    public IComponent NewChild()
    {
      var item = new T();
      item.CurrentUser = CurrentUser;
      Items.Add(item);
      return item;
    }

    public Result RemoveByKey(object key)
    {
      int k = Converter.CastToInt(key);
      T found = Items.Find(i => i.PrimaryKey == k);
      if (found == null)
        return Result.NoDataFound;
      Items.Remove(found);
      return Result.Success;
    }

    public Result Load(Data.DBOperativeCollection filter, Data.DBOperativeCollection filter2, Data.DBOperativeCollection sort, bool distinct, bool keysOnly, MappingScope scope)
    {
      var where = new Data.DBOperativeCollection();
      foreach (Data.DBOperativeCollection f in new[] { filter, filter2 })
        if (f != null)
          foreach (var op in f)
            where.Add(op);
      return Load(null, where, sort, distinct, keysOnly);
    }
  }
}

namespace Welririx.Core.Business
{
  using System.Collections;

  /// <summary>A component an agency extends with fields of its own (a personalized component).</summary>
  public partial interface IEnhancedComponent
  {
    Result Clear();
  }

  // For inspection type setup and bulk update: a component's child components, and the agency's
  // personalized component of a binding.
  public partial interface IComponent
  {
    /// <summary>The child components the component refers to, by column.</summary>
    IDictionary Children { get; }
    /// <summary>
    /// The agency's personalized component for the binding; null when the agency has none (the
    /// stand-in keeps no personalizations).
    /// </summary>
    Result LoadPersonalizedComponent(string bind, ref IEnhancedComponent personalized);
  }

  public abstract partial class ComponentBase
  {
    public virtual IDictionary Children { get { return new Hashtable(); } }

    public Result LoadPersonalizedComponent(string bind, ref IEnhancedComponent personalized)
    {
      personalized = null;
      return Result.Success;
    }
  }

  public abstract partial class DataComponent
  {
    public override IDictionary Children
    {
      get
      {
        var children = new Hashtable();
        foreach (var r in m_Refs)
          children[r.Key] = r.Value;
        return children;
      }
    }
  }
}
