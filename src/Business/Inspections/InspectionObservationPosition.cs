using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// A position on an asset that an observation is seen at (its code and description), in force
  /// between its effective and expire dates.
  /// </summary>
  public partial class InspectionObservationPosition : DataComponent
  {
    public InspectionObservationPosition() : base("InspectionObservationPosition", "PositionKey")
    {
    }

    public string Code { get { return Get<string>("Code") ?? ""; } set { SetValue("Code", value); } }
    public string Description { get { return Get<string>("Description"); } set { SetValue("Description", value); } }
    public DateTime EffectiveDate { get { return Get<DateTime>("EffectiveDate"); } set { SetValue("EffectiveDate", value); } }
    public DateTime ExpireDate { get { return Get<DateTime>("ExpireDate"); } set { SetValue("ExpireDate", value); } }

    /// <summary>Loads the position of the code held; NoDataFound when there is none.</summary>
    public override Result Load()
    {
      string code = Code;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r =>
        string.Equals(Converter.CastToString(DataStore.Get(r, "Code")), code, StringComparison.OrdinalIgnoreCase));
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }

    /// <summary>Stores the position; a code there is already is refused with code 6011.</summary>
    public Result AddObsPosition()
    {
      var other = new InspectionObservationPosition { CurrentUser = CurrentUser, Code = Code };
      if (!other.Load().IsNoDataFound)
        return new Result(this, ObservationSeverityDegree.DuplicateSeverityCode, ResultSeverity.Error, "There is a position with this code already.");
      return Add();
    }
  }
}

namespace Welririx.AssetManagement.Water
{
  /// <summary>The observation code search of the water main's inspections.</summary>
  public class WaterMainObsSearchApplet : AssetObsSearchApplet
  {
    protected override string m_MONIKER { get { return "Welririx.AssetManagement.ObservationDefinition"; } }
    protected override string m_BIND { get { return "ObservationDefinition"; } }
  }

  /// <summary>The severity search of the water main's inspection observations: the severities of the
  /// observation code chosen, within the inspection type.</summary>
  public class WaterMainObsSeveritySearchApplet : AssetObsSeveritySearchApplet
  {
    protected override string m_MONIKER { get { return "Welririx.AssetManagement.ObservationSeverityDegree"; } }
    protected override string m_BIND { get { return "ObservationSeverity"; } }

    public override Result PerformSearch()
    {
      DBOperativeCollection wheres = new DBOperativeCollection();
      wheres.Add(new IDOperativeByCommonID("AssetManagement", "ObservationSeverity.ObservationDefinitionKey", ComparisonOperator.Equal,
        new IDOperativeByCommonID("AssetManagement", "ObservationDefinition.ObservationDefinitionKey")));
      wheres.Add(new IDOperativeByCommonID("AssetManagement", "ObservationDefinition.ObservationCode", ComparisonOperator.EqualTo, m_ObsCode));
      wheres.Add(new IDOperativeByCommonID("AssetManagement", "ObservationDefinition.InspectionType.InspectionType", ComparisonOperator.EqualTo, m_ParentKey));
      return PerformSearchAddingWhereOps(wheres);
    }
  }

  /// <summary>The position search of the water main's inspection observations.</summary>
  public class WaterMainInspObsPosSearchApplet : AssetInspObsPosSearchApplet
  {
    protected override string m_MONIKER { get { return "Welririx.AssetManagement.InspectionObservationPosition"; } }
    protected override string m_BIND { get { return "InspectionObservationPosition"; } }
  }

  /// <summary>The standard operating procedure of a water main inspection type (the info button).</summary>
  public class WaterMainOpenInstructionApplet : AssetOpenInstructionApplet
  {
    protected override string m_MON_SERVINSP { get { return "Welririx.AssetManagement.ServiceInspectionType"; } }
  }

  /// <summary>The add and update window of a water main inspection's observation, from the update window.</summary>
  public class WaterMainCreateServiceInspObsApplet : AssetCreateServiceInspObsApplet
  {
    protected override string m_MON_SERVINSP { get { return "Welririx.AssetManagement.ServiceInspection"; } }
    protected override string m_MON_SERVINSPTYPEOBS { get { return "Welririx.AssetManagement.ObservationDefinition"; } }
    protected override string m_MON_SERVINSPTYPESEV { get { return "Welririx.AssetManagement.ObservationSeverityDegree"; } }
    protected override string m_MON_SAMPLEUNIT { get { return "Welririx.AssetManagement.ServiceInspectionSampleUnit"; } }
    protected override string m_MON_SERVINSPOBSPOS { get { return "Welririx.AssetManagement.InspectionObservationPosition"; } }
    protected override string m_APP_OBSSEARCH { get { return "Welririx.AssetManagement.Water.WaterMainObsSearchApplet"; } }
    protected override string m_APP_COMPTYPESEARCH { get { return "Welririx.AssetManagement.Water.WaterMainCompTypeSearchApplet"; } }
    protected override string m_APP_SEVERSEARCH { get { return "Welririx.AssetManagement.Water.WaterMainObsSeveritySearchApplet"; } }
    protected override string m_APP_INSPOBSPOSSEARCH { get { return "Welririx.AssetManagement.Water.WaterMainInspObsPosSearchApplet"; } }

    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      CompList.Add("Welririx.AssetManagement.ServiceInspectionObservation", m_CL_SERVINSPOBS);
      return result;
    }
  }
}
