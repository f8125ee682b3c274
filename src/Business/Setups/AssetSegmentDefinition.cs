using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>What a segment definition criterion picks on a roadway: assets, attributes, elements, lanes or markings.</summary>
  public enum FeatureType
  {
    Asset,
    Attribute,
    Element,
    Lane,
    Marking,
    /// <summary>No roadway feature: the criterion picks by asset type and unit type.</summary>
    None
  }

  /// <summary>
  /// An asset segment definition: a named rule that cuts a network into segments no longer than
  /// its maximum length, made of the assets its criteria pick (asset type and unit type, or a
  /// roadway feature).
  /// </summary>
  public partial interface IAssetSegmentDefinition : IComponent
  {
    int AssetSegmentDefinitionKey { get; set; }
    string Name { get; set; }
    string Description { get; set; }
    double MaximumLengthInFeet { get; set; }
    double MaximumLengthInMeters { get; set; }
    IAssetSegmentDefinitionCriteriaCollection Criterias { get; }
    /// <summary>When set, Add stores the definition's criteria with it.</summary>
    bool ProcessCollectionsRecursively { get; set; }
    /// <summary>Loads the definition of the name it holds; NoDataFound when there is none.</summary>
    new Result LoadByID();
    /// <summary>The key, also given as text (a grid's key cell).</summary>
    new object PrimaryKey { get; set; }
  }

  /// <summary>One criterion of a segment definition.</summary>
  public partial interface IAssetSegmentDefinitionCriteria : IComponent
  {
    int AssetSegmentDefinitionCriteriaKey { get; set; }
    IAssetType AssetType { get; }
    string UnitType { get; set; }
    FeatureType AssetFeatureType { get; set; }
    string AssetFeatureCode { get; set; }
  }

  public partial interface IAssetSegmentDefinitionCriteriaCollection : IComponentCollection
  {
    /// <summary>Takes the criterion of the key out of the list.</summary>
    Result RemoveByKey(int criteriaKey);
  }

  public partial class AssetSegmentDefinition : DataComponent, IAssetSegmentDefinition
  {
    AssetSegmentDefinitionCriteriaCollection m_Criterias;

    public AssetSegmentDefinition() : base("AssetSegmentDefinition", "AssetSegmentDefinitionKey")
    {
    }

    public int AssetSegmentDefinitionKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public string Name
    {
      get { return Get<string>("Name"); }
      set { SetValue("Name", value); }
    }

    public string Description
    {
      get { return Get<string>("Description"); }
      set { SetValue("Description", value); }
    }

    public double MaximumLengthInFeet
    {
      get { return Get<double>("MaximumLengthInFeet"); }
      set { SetValue("MaximumLengthInFeet", value); }
    }

    public double MaximumLengthInMeters
    {
      get { return Get<double>("MaximumLengthInMeters"); }
      set { SetValue("MaximumLengthInMeters", value); }
    }

    public bool ProcessCollectionsRecursively { get; set; }

    object IAssetSegmentDefinition.PrimaryKey
    {
      get { return KeyValue; }
      set { KeyValue = Converter.CastToInt(value); }
    }

    /// <summary>The criteria: the stored ones of a saved definition, loaded when first asked for.</summary>
    public IAssetSegmentDefinitionCriteriaCollection Criterias
    {
      get
      {
        if (m_Criterias == null)
        {
          m_Criterias = new AssetSegmentDefinitionCriteriaCollection { CurrentUser = CurrentUser, AssetSegmentDefinition = AssetSegmentDefinitionKey };
          if (AssetSegmentDefinitionKey > 0)
            m_Criterias.Load();
        }
        return m_Criterias;
      }
    }

    protected override void OnLoaded()
    {
      m_Criterias = null;
    }

    public new Result LoadByID()
    {
      string name = Name;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r =>
        string.Equals(Converter.CastToString(DataStore.Get(r, "Name")), name, StringComparison.OrdinalIgnoreCase));
      if (string.IsNullOrEmpty(name) || row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }

    /// <summary>Deletes the definition with its criteria.</summary>
    public override Result Delete()
    {
      int key = AssetSegmentDefinitionKey;
      Result result = Result.Success;
      foreach (AssetSegmentDefinitionCriteria criterion in (AssetSegmentDefinitionCriteriaCollection) Criterias)
      {
        result += criterion.Delete();
        if (result.HasFailed) return result;
      }
      return result + base.Delete();
    }
  }

  public partial class AssetSegmentDefinitionCriteria : DataComponent, IAssetSegmentDefinitionCriteria
  {
    static AssetSegmentDefinitionCriteria()
    {
      DataStore.RegisterReference("AssetSegmentDefinitionCriteria", "AssetSegmentDefinition", "AssetSegmentDefinition");
    }

    public AssetSegmentDefinitionCriteria() : base("AssetSegmentDefinitionCriteria", "AssetSegmentDefinitionCriteriaKey")
    {
    }

    public int AssetSegmentDefinitionCriteriaKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public IAssetType AssetType { get { return Ref<AssetType>("AssetType"); } }

    public string UnitType
    {
      get { return Get<string>("UnitType") ?? ""; }
      set { SetValue("UnitType", value); }
    }

    public FeatureType AssetFeatureType
    {
      get
      {
        FeatureType type;
        return Enum.TryParse(Get<string>("AssetFeatureType"), out type) ? type : FeatureType.Asset;
      }
      set { SetValue("AssetFeatureType", value.ToString()); }
    }

    public string AssetFeatureCode
    {
      get { return Get<string>("AssetFeatureCode") ?? ""; }
      set { SetValue("AssetFeatureCode", value); }
    }
  }

  /// <summary>The criteria of one segment definition.</summary>
  public partial class AssetSegmentDefinitionCriteriaCollection : DataComponentCollection<AssetSegmentDefinitionCriteria>, IAssetSegmentDefinitionCriteriaCollection
  {
    public int AssetSegmentDefinition { get; set; }

    public override Result Load()
    {
      int definition = AssetSegmentDefinition;
      return LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "AssetSegmentDefinition")) == definition);
    }

    public Result RemoveByKey(int criteriaKey)
    {
      return Items.RemoveAll(c => c.AssetSegmentDefinitionCriteriaKey == criteriaKey) > 0 ? Result.Success : Result.NoDataFound;
    }
  }
}
