using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>The asset types the module treats apart, by their keys in the asset type table.</summary>
  public static partial class AssetTypeModel
  {
    public enum EnumAssetTypes
    {
      Sewer = 3
    }
  }

  /// <summary>A kind of asset; its key is the asset type number.</summary>
  public partial interface IAssetType
  {
    /// <summary>The name of the event whose handlers calculate the type's condition indexes.</summary>
    string IndexCalcEventName { get; }
  }

  public partial class AssetType
  {
    /// <summary>Read from the stored type each time, as callers set the key and read this at once.</summary>
    public string IndexCalcEventName
    {
      get
      {
        StoreRow row = DataStore.Find(TableName, "AssetType", KeyValue);
        return row == null ? Get<string>("IndexCalcEventName") : Converter.CastToString(DataStore.Get(row, "IndexCalcEventName"));
      }
    }
  }

  /// <summary>
  /// A condition index of an asset type: its name, range, the order it is calculated in, the
  /// event handler that calculates it and the prediction curve formula.
  /// </summary>
  public partial interface IAssetInspectionIndex : IComponent
  {
    int InspectionIndexKey { get; set; }
    IAssetType AssetType { get; }
    string InspectionIndex { get; set; }
    double LowRange { get; set; }
    double HighRange { get; set; }
    int CalculationOrder { get; set; }
    Welririx.Core.IEventHandler EventHandler { get; }
    Welririx.Core.IEventHandler CurveFormular { get; }
    /// <summary>Loads the index of the name for the asset type; NoDataFound when there is none.</summary>
    new Result LoadByID();
    /// <summary>Loads the first index that matches the operatives; NoDataFound when none does.</summary>
    Result Load(DBOperativeCollection operatives);
    Result CreateIndex();
    Result UpdateIndex();
  }

  public partial interface IAssetInspectionIndexCollection : IComponentCollection
  {
    int AssetType { get; set; }
    Result RemoveByKey(int indexKey);
    Result UpdateAll(object context);
  }

  public partial class AssetInspectionIndex : DataComponent, IAssetInspectionIndex
  {
    public AssetInspectionIndex() : base("AssetInspectionIndex", "InspectionIndexKey")
    {
      DataStore.RegisterReference("AssetInspectionIndex", "CurveFormular", "EventHandler");
    }

    public int InspectionIndexKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    IAssetType IAssetInspectionIndex.AssetType
    {
      get { return Ref<AssetType>("AssetType"); }
    }

    public string InspectionIndex
    {
      get { return Get<string>("InspectionIndex") ?? ""; }
      set { SetValue("InspectionIndex", value); }
    }

    public double LowRange
    {
      get { return Get<double>("LowRange"); }
      set { SetValue("LowRange", value); }
    }

    public double HighRange
    {
      get { return Get<double>("HighRange"); }
      set { SetValue("HighRange", value); }
    }

    public int CalculationOrder
    {
      get { return Get<int>("CalculationOrder"); }
      set { SetValue("CalculationOrder", value); }
    }

    public Welririx.Core.IEventHandler EventHandler
    {
      get { return Handler("EventHandler"); }
    }

    public Welririx.Core.IEventHandler CurveFormular
    {
      get { return Handler("CurveFormular"); }
    }

    /// <summary>The handler the column refers to, loaded the first time it is asked for.</summary>
    Welririx.Core.EventHandlerComponent Handler(string column)
    {
      Welririx.Core.EventHandlerComponent handler = Ref<Welririx.Core.EventHandlerComponent>(column);
      if (handler.HandlerKey > 1 && handler.HandlerDisplayName == null)
        handler.LoadByKey();
      return handler;
    }

    public new Result LoadByID()
    {
      int type = ((IAssetInspectionIndex) this).AssetType.AssetType;
      string name = InspectionIndex;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r =>
        Converter.CastToInt(DataStore.Get(r, "AssetType")) == type
        && string.Equals(Converter.CastToString(DataStore.Get(r, "InspectionIndex")), name, StringComparison.OrdinalIgnoreCase));
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }

    public Result Load(DBOperativeCollection operatives)
    {
      StoreRow row = Query.Select(TableName, operatives).FirstOrDefault();
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }

    /// <summary>Stores the index as a new one of its asset type.</summary>
    public Result CreateIndex()
    {
      return Insert();
    }

    public Result UpdateIndex()
    {
      return Update();
    }
  }

  /// <summary>The condition indexes of one asset type, in calculation order.</summary>
  public partial class AssetInspectionIndexCollection : DataComponentCollection<AssetInspectionIndex>, IAssetInspectionIndexCollection
  {
    public int AssetType { get; set; }

    public override Result Load()
    {
      int type = AssetType;
      Result result = LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "AssetType")) == type);
      Items.Sort((a, b) => a.CalculationOrder.CompareTo(b.CalculationOrder));
      return result;
    }

    /// <summary>Takes the index of the key out of the list.</summary>
    public Result RemoveByKey(int indexKey)
    {
      return Items.RemoveAll(i => i.InspectionIndexKey == indexKey) > 0 ? Result.Success : Result.NoDataFound;
    }

    /// <summary>Stores every index of the list, in its present order as the calculation order.</summary>
    public Result UpdateAll(object context)
    {
      Result result = Result.Success;
      for (int i = 0; i < Items.Count; i++)
      {
        Items[i].CalculationOrder = i + 1;
        result += Items[i].Update();
      }
      return result;
    }
  }
}
