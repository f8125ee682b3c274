using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  public partial interface IAssetSegmentDefinitionCriteria
  {
    /// <summary>Checks the criterion: an asset type is chosen, and a roadway feature has its code.</summary>
    Result ValidateData();
  }

  public partial class AssetSegmentDefinition
  {
    /// <summary>Stores the definition as a new one, with its criteria when ProcessCollectionsRecursively is set.</summary>
    public override Result Add()
    {
      Result result = base.Add();
      if (result.IsSuccess && ProcessCollectionsRecursively)
        result += StoreCriteria();
      return result;
    }

    /// <summary>Stores the definition over its row; its stored criteria become the ones it holds when ProcessCollectionsRecursively is set.</summary>
    public override Result Update()
    {
      Result result = base.Update();
      if (result.IsSuccess && ProcessCollectionsRecursively)
        result += StoreCriteria();
      return result;
    }

    /// <summary>
    /// Stores the criteria in its list as the definition's: a criterion stored under its key keeps
    /// the key and takes its values, a new one is added under a new key, and a stored one no
    /// longer in the list is deleted.
    /// </summary>
    Result StoreCriteria()
    {
      int key = AssetSegmentDefinitionKey;
      List<AssetSegmentDefinitionCriteria> held = ((AssetSegmentDefinitionCriteriaCollection) Criterias).ToList();
      List<StoreRow> stored = DataStore.Table("AssetSegmentDefinitionCriteria").Where(r => Converter.CastToInt(DataStore.Get(r, "AssetSegmentDefinition")) == key).ToList();
      HashSet<int> kept = new HashSet<int>();
      Result result = Result.Success;
      foreach (AssetSegmentDefinitionCriteria criterion in held)
      {
        int criterionKey = criterion.AssetSegmentDefinitionCriteriaKey;
        bool isStored = stored.Any(r => Converter.CastToInt(DataStore.Get(r, "AssetSegmentDefinitionCriteriaKey")) == criterionKey);
        result += isStored && kept.Add(criterionKey) ? criterion.Update() : criterion.AddTo(key);
        if (result.HasFailed) return result;
      }
      DataStore.Table("AssetSegmentDefinitionCriteria").RemoveAll(r => stored.Contains(r) && !kept.Contains(Converter.CastToInt(DataStore.Get(r, "AssetSegmentDefinitionCriteriaKey"))));
      ((AssetSegmentDefinitionCriteriaCollection) Criterias).AssetSegmentDefinition = key;
      return result;
    }
  }

  public partial class AssetSegmentDefinitionCriteria
  {
    /// <summary>Stores the criterion as a new row of the definition.</summary>
    internal Result AddTo(int definitionKey)
    {
      SetValue("AssetSegmentDefinition", definitionKey);
      return Insert();
    }

    /// <summary>Copies the criterion, the asset type chosen on the source included.</summary>
    public override Result CopyFrom(object source)
    {
      AssetSegmentDefinitionCriteria other = source as AssetSegmentDefinitionCriteria;
      if (other != null)
        other.SetValue("AssetType", other.AssetType.AssetType);
      return base.CopyFrom(source);
    }

    public Result ValidateData()
    {
      if (AssetType.AssetType <= 1)
        return new Result(this, 1, ResultSeverity.Error, "No asset type is chosen.");
      if (AssetFeatureType != FeatureType.None && string.IsNullOrEmpty(AssetFeatureCode) && AssetType.AssetType == 100)
        return new Result(this, 1, ResultSeverity.Error, "No roadway feature is chosen.");
      return Result.Success;
    }
  }

  public partial class AssetSegmentDefinitionCriteriaCollection
  {
    /// <summary>The criteria held, in their order.</summary>
    internal List<AssetSegmentDefinitionCriteria> ToList()
    {
      return Items.ToList();
    }
  }
}
