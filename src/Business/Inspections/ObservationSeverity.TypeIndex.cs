using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>What the inspection type setup adds to a severity degree: its description by the setup's name, its weighting, and the duplicate check of its code.</summary>
  public partial class ObservationSeverityDegree
  {
    /// <summary>The code a severity already has within its observation definition.</summary>
    public const long DuplicateSeverityCode = 6011;

    public string ObservationSeverityDescription { get { return Get<string>("Description"); } set { SetValue("Description", value); } }
    public double WeightingFactor { get { return Get<double>("WeightingFactor"); } set { SetValue("WeightingFactor", value); } }

    /// <summary>Stores the severity; a code its observation definition has already is refused with code 6011.</summary>
    public override Result Add()
    {
      string code = ObservationSeverity;
      int definition = ObservationDefinitionKey.ObservationDefinitionKey;
      if (DataStore.Table(TableName).Any(r => Converter.CastToInt(DataStore.Get(r, "ObservationDefinitionKey")) == definition
        && string.Equals(Converter.CastToString(DataStore.Get(r, "ObservationSeverity")), code, StringComparison.OrdinalIgnoreCase)))
        return new Result(this, DuplicateSeverityCode, ResultSeverity.Error, "The observation already has a severity with this code.");
      return base.Add();
    }
  }

  /// <summary>The severity degrees of an observation definition (ObservationDefinitionKey), or the one of ObservationSeverityKey.</summary>
  public partial class ObservationSeverityDegreeCollection : DataComponentCollection<ObservationSeverityDegree>
  {
    public int ObservationDefinitionKey { get; set; }
    public int ObservationSeverityKey { get; set; }

    public override Result Load()
    {
      int definition = ObservationDefinitionKey;
      int key = ObservationSeverityKey;
      Result result = LoadWhere(row => key > 1
        ? Converter.CastToInt(DataStore.Get(row, "ObservationSeverityKey")) == key
        : Converter.CastToInt(DataStore.Get(row, "ObservationDefinitionKey")) == definition);
      return Count == 0 ? Result.NoDataFound : result;
    }
  }

  /// <summary>The severity degrees of an observation code: added and edited in the grid.</summary>
  public class ServiceInspectionTypeObsSevInfoApplet : AssetServiceInspTypeObsSevInfoApplet
  {
    protected override string m_MON_SERVINSPTYPEOBSEV { get { return "Welririx.AssetManagement.ObservationSeverityDegree"; } }

    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      CompList.Add(m_MON_SERVINSPTYPEOBSEV + "Collection", m_CL_SERVINSPOBSSEV);
      return result;
    }
  }
}
