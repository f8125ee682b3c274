using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Roadway
{
  /// <summary>What level of service reads of a roadway: its definition, which gives its roadway type.</summary>
  public partial interface IRoadway
  {
    IRoadwayDefinition RoadwayDefinition { get; }
  }

  public partial class Roadway
  {
    public IRoadwayDefinition RoadwayDefinition { get { return Ref<RoadwayDefinition>("RoadwayDefinition"); } }
  }

  /// <summary>The definition a roadway is built from; its roadway type is a code of RoadwayType.</summary>
  public partial interface IRoadwayDefinition : IComponent
  {
    string RoadwayType { get; set; }
  }

  public partial class RoadwayDefinition : DataComponent, IRoadwayDefinition
  {
    public RoadwayDefinition() : base("RoadwayDefinition", "RoadwayDefinitionKey") { }

    public string RoadwayType
    {
      get { return Get<string>("RoadwayType") ?? ""; }
      set { SetValue("RoadwayType", value); }
    }
  }

  /// <summary>A roadway type, the unit type of roadways; found by its code.</summary>
  public partial interface IRoadwayType : IComponent
  {
    string RoadwayType { get; set; }
    /// <summary>Loads the type of the code it holds; NoDataFound when there is none.</summary>
    new Result LoadByID();
  }

  public partial class RoadwayType : DataComponent, IRoadwayType
  {
    string m_Code;

    public RoadwayType() : base("RoadwayType", "Code") { }

    /// <summary>Explicit: a class cannot have a member of its own name.</summary>
    string IRoadwayType.RoadwayType
    {
      get { return m_Code; }
      set { m_Code = value; }
    }

    public new Result LoadByID()
    {
      string code = m_Code;
      StoreRow row = DataStore.HasTable(TableName) ? DataStore.Table(TableName).FirstOrDefault(r =>
        string.Equals(Converter.CastToString(DataStore.Get(r, "Code")), code, StringComparison.OrdinalIgnoreCase)) : null;
      if (string.IsNullOrEmpty(code) || row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      m_Code = Converter.CastToString(DataStore.Get(row, "Code"));
      return Result.Success;
    }
  }
}
