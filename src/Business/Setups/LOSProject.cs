using System;
using System.Linq;
using Welririx.AssetManagement;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Planning
{
  /// <summary>
  /// A level-of-service project: a code, the date its calculations run for, and its LOS records
  /// (one per asset type, unit type and group, each with a goal or a budget).
  /// </summary>
  public interface ILOSProject : IComponent
  {
    int ProjectKey { get; set; }
    string ProjectCode { get; set; }
    DateTime CalculationDate { get; set; }
    ILOSAssetCollection LOSAssets { get; }
    /// <summary>When set, Add stores the project's LOS records with it.</summary>
    bool ProcessCollectionsRecursively { get; set; }
    Result Load(DBOperativeCollection operatives);
  }

  /// <summary>
  /// One LOS record of a project: which assets it covers (type, unit type, group), the condition
  /// index it measures, the goal or budget, the repair cost or the activity that gives it, and
  /// the yearly deterioration rate.
  /// </summary>
  public interface ILOSAsset : IComponent
  {
    int LOSAssetKey { get; set; }
    ILOSProject LOSProject { get; }
    IAssetType AssetType { get; }
    string UnitType { get; set; }
    IAssetGroup AssetGroup { get; }
    IAssetInspectionIndex AssetInspectionIndex { get; }
    double LOSGoal { get; set; }
    double Budget { get; set; }
    double RepairCost { get; set; }
    string Activity { get; set; }
    double DeteriorationRate { get; set; }
    /// <summary>The name of the condition index; setting it picks the record's asset type's index of that name.</summary>
    string IndexName { get; set; }
  }

  public interface ILOSAssetCollection : IComponentCollection
  {
    /// <summary>The project whose records Load reads.</summary>
    int LOSProject { get; set; }
  }

  public class LOSProject : DataComponent, ILOSProject
  {
    private LOSAssetCollection m_Assets;

    public LOSProject() : base("LOSProject", "ProjectKey")
    {
    }

    public int ProjectKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public string ProjectCode
    {
      get { return Get<string>("ProjectCode"); }
      set { SetValue("ProjectCode", value); }
    }

    public DateTime CalculationDate
    {
      get { return Get<DateTime>("CalculationDate"); }
      set { SetValue("CalculationDate", value); }
    }

    public bool ProcessCollectionsRecursively { get; set; }

    /// <summary>The records: the stored ones of a saved project, loaded when first asked for.</summary>
    public ILOSAssetCollection LOSAssets
    {
      get
      {
        if (m_Assets == null)
        {
          m_Assets = new LOSAssetCollection { CurrentUser = CurrentUser, LOSProject = ProjectKey };
          if (ProjectKey > 0)
            m_Assets.Load();
        }
        return m_Assets;
      }
    }

    protected override void OnLoaded()
    {
      m_Assets = null;
    }

    /// <summary>Loads the first project that matches the operatives.</summary>
    public Result Load(DBOperativeCollection operatives)
    {
      StoreRow row = Query.Select("LOSProject", operatives).FirstOrDefault();
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }

    /// <summary>Stores the project; with ProcessCollectionsRecursively its records under its new key too.</summary>
    public override Result Add()
    {
      var records = m_Assets == null ? new LOSAsset[0] : m_Assets.ToArray();
      Result result = Insert();
      if (result.IsSuccess && ProcessCollectionsRecursively)
      {
        foreach (LOSAsset record in records)
        {
          record.LOSProject.ProjectKey = ProjectKey;
          result += record.Add();
          if (result.HasFailed) break;
        }
      }
      return result;
    }
  }

  public class LOSAsset : DataComponent, ILOSAsset
  {
    static LOSAsset()
    {
      DataStore.RegisterReference("LOSAsset", "LOSProject", "LOSProject");
      DataStore.RegisterReference("LOSAsset", "AssetType", "AssetType");
      DataStore.RegisterReference("LOSAsset", "AssetGroup", "AssetGroup");
      DataStore.RegisterReference("LOSAsset", "AssetInspectionIndex", "AssetInspectionIndex");
    }

    public LOSAsset() : base("LOSAsset", "LOSAssetKey")
    {
    }

    public int LOSAssetKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public ILOSProject LOSProject { get { return Ref<LOSProject>("LOSProject"); } }
    public IAssetType AssetType { get { return Loaded(Ref<AssetManagement.AssetType>("AssetType")); } }
    public IAssetGroup AssetGroup { get { return Loaded(Ref<AssetManagement.AssetGroup>("AssetGroup")); } }
    public IAssetInspectionIndex AssetInspectionIndex
    {
      get
      {
        var index = Loaded(Ref<AssetManagement.AssetInspectionIndex>("AssetInspectionIndex"));
        // An index not chosen yet answers the null key, which is how the project's grid knows a new row.
        if (index.PrimaryKey == 0)
          index.PrimaryKey = NullDefault.IntDefault;
        return index;
      }
    }

    /// <summary>A referred component with its stored values, once its key is set.</summary>
    private static T Loaded<T>(T component) where T : DataComponent
    {
      if (component.PrimaryKey > NullDefault.IntDefault)
        component.LoadByKey();
      return component;
    }

    public string UnitType
    {
      get { return Get<string>("UnitType") ?? ""; }
      set { SetValue("UnitType", value); }
    }

    public double LOSGoal
    {
      get { return Get<double>("LOSGoal"); }
      set { SetValue("LOSGoal", value); }
    }

    public double Budget
    {
      get { return Get<double>("Budget"); }
      set { SetValue("Budget", value); }
    }

    public double RepairCost
    {
      get { return Get<double>("RepairCost"); }
      set { SetValue("RepairCost", value); }
    }

    public string Activity
    {
      get { return Get<string>("Activity") ?? ""; }
      set { SetValue("Activity", value); }
    }

    public string IndexName
    {
      get { return AssetInspectionIndex.InspectionIndex ?? ""; }
      set
      {
        var index = new AssetManagement.AssetInspectionIndex { CurrentUser = CurrentUser };
        ((IAssetInspectionIndex) index).AssetType.AssetType = AssetType.AssetType;
        index.InspectionIndex = value;
        SetValue("AssetInspectionIndex", index.LoadByID().IsNoDataFound ? (object) null : index.InspectionIndexKey);
      }
    }

    public double DeteriorationRate
    {
      get { return Get<double>("DeteriorationRate"); }
      set { SetValue("DeteriorationRate", value); }
    }

    /// <summary>The group of the id typed in (AssetGroup.AssetGroupID) is the one stored, as a group schedule's.</summary>
    void ResolveGroup()
    {
      IAssetGroup group = Ref<AssetManagement.AssetGroup>("AssetGroup");
      if (!string.IsNullOrEmpty(group.AssetGroupID))
        group.LoadByID();
    }

    public override Result Add() { ResolveGroup(); return base.Add(); }
    public override Result Update() { ResolveGroup(); return base.Update(); }
  }

  public class LOSAssetCollection : DataComponentCollection<LOSAsset>, ILOSAssetCollection
  {
    public int LOSProject { get; set; }

    public override Result Load()
    {
      int project = LOSProject;
      Result result = LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "LOSProject")) == project);
      return Count == 0 ? Result.NoDataFound : result;
    }
  }
}
