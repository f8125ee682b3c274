using System;
using System.Collections;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>How an inspection type sums up its condition indexes.</summary>
  public enum InspectionIndexSummaryType
  {
    Condition,
    FixedInterval,
    HDL
  }

  /// <summary>A kind of service inspection with what its screens ask of it.</summary>
  public partial interface IServiceInspectionType : IComponent
  {
    int InspectionTypeKey { get; set; }
    string InspectionType { get; set; }
    InspectionIndexSummaryType IndexSummaryType { get; set; }
    double FixedIntervalLengthFeet { get; set; }
  }

  /// <summary>
  /// What creating a service inspection takes from it: the observations and sample units entered
  /// before it is stored, the surveyed length and depth of its asset, and the schedules it
  /// belongs to.
  /// </summary>
  public partial class ServiceInspection
  {
    ServiceInspectionObservationCollection m_Observations;
    ServiceInspectionSampleUnitCollection m_SampleUnits;

    /// <summary>The observations: loaded for a stored inspection, else the ones entered so far.</summary>
    public ServiceInspectionObservationCollection Observations
    {
      get
      {
        if (m_Observations == null)
        {
          m_Observations = new ServiceInspectionObservationCollection { CurrentUser = CurrentUser, Inspection = InspectionNumber };
          if (InspectionNumber > 1)
            m_Observations.Load();
        }
        return m_Observations;
      }
    }

    public ServiceInspectionSampleUnitCollection SampleUnits
    {
      get
      {
        if (m_SampleUnits == null)
        {
          m_SampleUnits = new ServiceInspectionSampleUnitCollection { CurrentUser = CurrentUser, Inspection = InspectionNumber };
          if (InspectionNumber > 1)
            m_SampleUnits.Load();
        }
        return m_SampleUnits;
      }
    }

    protected override void OnLoaded()
    {
      m_Observations = null;
      m_SampleUnits = null;
    }

    /// <summary>Stores the inspection, then the sample units entered with it.</summary>
    public override Result Add()
    {
      Result result = base.Add();
      foreach (ServiceInspectionSampleUnit unit in m_SampleUnits ?? new ServiceInspectionSampleUnitCollection())
      {
        if (!result.IsSuccess)
          break;
        unit.InspectionKey.InspectionNumber = InspectionNumber;
        result += unit.Add();
      }
      return result;
    }

    /// <summary>
    /// A copy is a new inspection: its observations and sample units are the ones given to it,
    /// not the stored ones of the inspection it was copied from.
    /// </summary>
    public override Result CopyFrom(object source)
    {
      Result result = base.CopyFrom(source);
      m_Observations = new ServiceInspectionObservationCollection { CurrentUser = CurrentUser };
      m_SampleUnits = new ServiceInspectionSampleUnitCollection { CurrentUser = CurrentUser };
      return result;
    }

    /// <summary>How the inspection's type records observations.</summary>
    public InspectionObservation ObservationSetting { get { return InspectionType.ObservationSetting; } }
    /// <summary>Whether the inspection's type names a component on its observations.</summary>
    public bool UsesComponents { get { return InspectionType.UsesComponents; } }

    public double AssetLength { get { return Get<double>("AssetLength"); } set { SetValue("AssetLength", value); } }
    public string AssetLengthUOM { get { return Get<string>("AssetLengthUOM"); } set { SetValue("AssetLengthUOM", value); } }
    public double SurveyedDepth { get { return Get<double>("SurveyedDepth"); } set { SetValue("SurveyedDepth", value); } }
    public string SurveyedDepthUOM { get { return Get<string>("SurveyedDepthUOM"); } set { SetValue("SurveyedDepthUOM", value); } }
    public bool CancelInspection { get { return Get<bool>("CancelInspection"); } set { SetValue("CancelInspection", value); } }

    public InspectionSchedule InspectionSchedule { get { return Ref<InspectionSchedule>("InspectionSchedule"); } }
    public GroupInspectionSchedule GroupInspectionSchedule { get { return Ref<GroupInspectionSchedule>("GroupInspectionSchedule"); } }
    public GroupInspection GroupInspection { get { return Ref<GroupInspection>("GroupInspection"); } }
  }

  /// <summary>
  /// An inspection type's settings: how it records observations, whether observations name a
  /// component, its procedure text, its asset type, when it expires and how its indexes are summed.
  /// </summary>
  public partial class ServiceInspectionType : IServiceInspectionType
  {
    public InspectionObservation ObservationSetting
    {
      get
      {
        string s = Get<string>("ObservationSetting");
        InspectionObservation value;
        return !string.IsNullOrEmpty(s) && Enum.TryParse(s, true, out value) ? value : InspectionObservation.None;
      }
      set { SetValue("ObservationSetting", value == InspectionObservation.None ? "None" : value.ToString()); }
    }

    public bool UsesComponents { get { return Get<bool>("UsesComponents"); } set { SetValue("UsesComponents", value); } }
    public string StandardOperatingProcedure { get { return Get<string>("StandardOperatingProcedure") ?? ""; } set { SetValue("StandardOperatingProcedure", value); } }
    public string UnitOfWork { get { return Get<string>("UnitOfWork"); } set { SetValue("UnitOfWork", value); } }
    public AssetType AssetType { get { return Ref<AssetType>("AssetType"); } }
    public DateTime ExpireDate { get { return Get<DateTime>("ExpireDate"); } set { SetValue("ExpireDate", value); } }

    public InspectionIndexSummaryType IndexSummaryType
    {
      get
      {
        InspectionIndexSummaryType value;
        return Enum.TryParse(Get<string>("IndexSummaryType") ?? "", true, out value) ? value : InspectionIndexSummaryType.Condition;
      }
      set { SetValue("IndexSummaryType", value.ToString()); }
    }

    public double FixedIntervalLengthFeet { get { return Get<double>("FixedIntervalLengthFeet"); } set { SetValue("FixedIntervalLengthFeet", value); } }
    public double FixedIntervalLengthMeter { get { return Get<double>("FixedIntervalLengthMeter"); } set { SetValue("FixedIntervalLengthMeter", value); } }

    /// <summary>The inspections recorded with the type (a type in use is expired, not deleted).</summary>
    public ServiceInspectionCollection ServiceInspectionTypes
    {
      get
      {
        int key = InspectionTypeKey;
        var inspections = new ServiceInspectionCollection { CurrentUser = CurrentUser };
        inspections.Load(new DBOperativeCollection { new IDOperativeByCommonID("AssetManagement", "ServiceInspection.InspectionType", ComparisonOperator.EqualTo, key) });
        return inspections;
      }
    }

    /// <summary>Loads the type by its code (within its asset type when one is set).</summary>
    public override Result LoadByID()
    {
      string code = InspectionType;
      int assetType = ((IAssetType) AssetType).AssetType;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r =>
        string.Equals(Converter.CastToString(DataStore.Get(r, "InspectionType")), code, StringComparison.OrdinalIgnoreCase) &&
        (assetType <= 1 || Converter.CastToInt(DataStore.Get(r, "AssetType")) == assetType));
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }

    /// <summary>Unexpired on the day.</summary>
    internal static bool IsActive(StoreRow row)
    {
      object value = DataStore.Get(row, "ExpireDate");
      if (value == null || Converter.CastToString(value).Length == 0)
        return true;
      DateTime expire = (DateTime) Converter.ConvertToType(value, typeof(DateTime));
      return expire == NullDefault.DateTimeDefault || expire > DateTime.Today;
    }
  }

  /// <summary>
  /// The inspection types of an asset type (all types when none is set), or the one type of
  /// InspectionTypeKey.
  /// </summary>
  public partial class ServiceInspectionTypeCollection
  {
    public int AssetType { get; set; }
    public int InspectionTypeKey { get; set; }

    public override Result Load()
    {
      int key = InspectionTypeKey;
      int assetType = AssetType;
      Result result = LoadWhere(row => key > 1
        ? Converter.CastToInt(DataStore.Get(row, "InspectionTypeKey")) == key
        : assetType <= 1 || Converter.CastToInt(DataStore.Get(row, "AssetType")) == assetType);
      return Count == 0 ? Result.NoDataFound : result;
    }

    /// <summary>Loads the unexpired types.</summary>
    public Result GetServiceInspTypes()
    {
      int assetType = AssetType;
      Result result = LoadWhere(row => ServiceInspectionType.IsActive(row) &&
        (assetType <= 1 || Converter.CastToInt(DataStore.Get(row, "AssetType")) == assetType));
      return Count == 0 ? Result.NoDataFound : result;
    }

    /// <summary>Fills the table with the types' codes by key (only the unexpired ones when activeOnly).</summary>
    public Result GetServiceInspTypes(bool activeOnly, Hashtable types)
    {
      int assetType = AssetType;
      Result result = LoadWhere(row => (!activeOnly || ServiceInspectionType.IsActive(row)) &&
        (assetType <= 1 || Converter.CastToInt(DataStore.Get(row, "AssetType")) == assetType));
      foreach (ServiceInspectionType type in this)
        types[type.InspectionTypeKey] = type.InspectionType;
      return result;
    }
  }

  /// <summary>
  /// An observation of a service inspection: its code (definition) and severity, where on the
  /// asset it was seen (positions and distances), its sample unit and comments.
  /// </summary>
  public partial class ServiceInspectionObservation : DataComponent
  {
    ServiceInspectionAttachmentCollection m_Attachments;

    public ServiceInspectionObservation() : base("ServiceInspectionObservation", "ObservationKey")
    {
    }

    public int ObservationKey { get { return KeyValue; } set { KeyValue = value; } }
    public ServiceInspection InspectionKey
    {
      get { return Ref<ServiceInspection>("InspectionKey"); }
      set { SetRef("InspectionKey", value); }
    }

    public ObservationDefinition ObservationDefinition
    {
      get { return Ref<ObservationDefinition>("ObservationDefinition"); }
      set { SetRef("ObservationDefinition", value); }
    }

    public ObservationSeverityDegree ObservationSeverity
    {
      get { return Ref<ObservationSeverityDegree>("ObservationSeverity"); }
      set { SetRef("ObservationSeverity", value); }
    }

    /// <summary>The kind of the asset's component observed, where the inspection type uses components.</summary>
    public AgencyDefined.ComponentType ComponentType
    {
      get { return Ref<AgencyDefined.ComponentType>("ComponentType"); }
    }

    public ServiceInspectionSampleUnit SampleUnit
    {
      get { return Ref<ServiceInspectionSampleUnit>("SampleUnit"); }
      set { SetRef("SampleUnit", value); }
    }

    public string PositionFrom { get { return Get<string>("PositionFrom") ?? ""; } set { SetValue("PositionFrom", value); } }
    public string PositionTo { get { return Get<string>("PositionTo") ?? ""; } set { SetValue("PositionTo", value); } }
    public double RelativeDistanceFrom { get { return Get<double>("RelativeDistanceFrom"); } set { SetValue("RelativeDistanceFrom", value); } }
    public double RelativeDistanceTo { get { return Get<double>("RelativeDistanceTo"); } set { SetValue("RelativeDistanceTo", value); } }
    public string Comments { get { return Get<string>("Comments"); } set { SetValue("Comments", value); } }

    public ServiceInspectionAttachmentCollection InspectionAttachments
    {
      get { return m_Attachments ?? (m_Attachments = new ServiceInspectionAttachmentCollection { CurrentUser = CurrentUser }); }
    }

    /// <summary>Copies the values and the references the other observation holds (its definition, severity and inspection).</summary>
    public override Result CopyFrom(object other)
    {
      var source = other as ServiceInspectionObservation;
      Result result = base.CopyFrom(other);
      if (result.IsSuccess && source != null)
      {
        SetRef("ObservationDefinition", source.ObservationDefinition);
        SetRef("ObservationSeverity", source.ObservationSeverity);
        SetRef("InspectionKey", source.InspectionKey);
      }
      return result;
    }

    /// <summary>Stores the observation; a severity given by its code is the one of that code of its definition
    /// (a code the definition does not have is stored blank, on an edit as on a new observation).</summary>
    public override Result Add()
    {
      return FindSeverity() + base.Add();
    }

    public override Result Update()
    {
      return FindSeverity() + base.Update();
    }

    Result FindSeverity()
    {
      ObservationSeverityDegree severity = ObservationSeverity;
      Result found = severity.ObservationSeverity.Length == 0 ? Result.Success : severity.LoadByID();
      return found.IsNoDataFound ? Result.Success : found;
    }
  }

  public partial class ServiceInspectionObservationCollection : DataComponentCollection<ServiceInspectionObservation>
  {
    /// <summary>The inspection whose observations Load reads.</summary>
    public int Inspection { get; set; }

    public override Result Load()
    {
      int inspection = Inspection;
      return LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "InspectionKey")) == inspection);
    }
  }

  /// <summary>The files attached to an observation (kept with it; the stand-in stores none).</summary>
  public partial class ServiceInspectionAttachment : DataComponent
  {
    public ServiceInspectionAttachment() : base("ServiceInspectionAttachment", "AttachmentKey")
    {
    }
  }

  public partial class ServiceInspectionAttachmentCollection : DataComponentCollection<ServiceInspectionAttachment>
  {
    public override Result Load()
    {
      return Result.NoDataFound;
    }
  }

  /// <summary>An observation code of an inspection type, with the detail page its observations show.</summary>
  public partial class ObservationDefinition : DataComponent
  {
    public ObservationDefinition() : base("ObservationDefinition", "ObservationDefinitionKey")
    {
    }

    public int ObservationDefinitionKey { get { return KeyValue; } set { KeyValue = value; } }
    public string ObservationCode { get { return Get<string>("ObservationCode") ?? ""; } set { SetValue("ObservationCode", value); } }
    public string Description { get { return Get<string>("Description"); } set { SetValue("Description", value); } }
    public ServiceInspectionType InspectionType { get { return Ref<ServiceInspectionType>("InspectionType"); } }
    public string ObsDetailPageName { get { return Get<string>("ObsDetailPageName") ?? ""; } set { SetValue("ObsDetailPageName", value); } }

    /// <summary>Loads the definition of the code within the inspection type.</summary>
    public override Result LoadByID()
    {
      string code = ObservationCode;
      int type = InspectionType.InspectionTypeKey;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r =>
        string.Equals(Converter.CastToString(DataStore.Get(r, "ObservationCode")), code, StringComparison.OrdinalIgnoreCase) &&
        Converter.CastToInt(DataStore.Get(r, "InspectionType")) == type);
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }

    /// <summary>
    /// Stores the definition; an empty code is refused, and a code its inspection type has already
    /// with code 6011.
    /// </summary>
    public override Result Add()
    {
      if (ObservationCode.Trim().Length == 0)
        return new Result(this, 1, ResultSeverity.Error, "The observation code is required.");
      var other = new ObservationDefinition { CurrentUser = CurrentUser, ObservationCode = ObservationCode };
      other.InspectionType.InspectionTypeKey = InspectionType.InspectionTypeKey;
      if (!other.LoadByID().IsNoDataFound)
        return new Result(this, ObservationSeverityDegree.DuplicateSeverityCode, ResultSeverity.Error, "The inspection type already has this observation code.");
      return base.Add();
    }
  }

  /// <summary>A severity degree of an observation code.</summary>
  public partial class ObservationSeverityDegree : DataComponent
  {
    public ObservationSeverityDegree() : base("ObservationSeverity", "ObservationSeverityKey")
    {
    }

    public int ObservationSeverityKey { get { return KeyValue; } set { KeyValue = value; } }

    /// <summary>The severity's code.</summary>
    public string ObservationSeverity
    {
      get { return Get<string>("ObservationSeverity") ?? ""; }
      set { SetValue("ObservationSeverity", value); }
    }

    public string Description { get { return Get<string>("Description"); } set { SetValue("Description", value); } }

    public ObservationDefinition ObservationDefinitionKey
    {
      get { return Ref<ObservationDefinition>("ObservationDefinitionKey"); }
      set { SetRef("ObservationDefinitionKey", value); }
    }

    /// <summary>Loads the severity of the code; within the definition when one is set. An unknown code
    /// leaves no severity (not the one held before).</summary>
    public override Result LoadByID()
    {
      string code = ObservationSeverity;
      int definition = Converter.CastToInt(GetValue("ObservationDefinitionKey"));
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r =>
        string.Equals(Converter.CastToString(DataStore.Get(r, "ObservationSeverity")), code, StringComparison.OrdinalIgnoreCase) &&
        (definition <= 1 || Converter.CastToInt(DataStore.Get(r, "ObservationDefinitionKey")) == definition));
      if (row == null)
      {
        Clear();
        return Result.NoDataFound;
      }
      LoadFrom(row);
      return Result.Success;
    }
  }

  /// <summary>A sample unit (a surveyed stretch) of a service inspection, with its length, width and area.</summary>
  public partial class ServiceInspectionSampleUnit : DataComponent
  {
    public ServiceInspectionSampleUnit() : base("ServiceInspectionSampleUnit", "InspectionSampleUnitKey")
    {
    }

    public int InspectionSampleUnitKey { get { return KeyValue; } set { KeyValue = value; } }

    public ServiceInspection InspectionKey
    {
      get { return Ref<ServiceInspection>("InspectionKey"); }
      set { SetRef("InspectionKey", value); }
    }
    public string SampleUnitNumber { get { return Get<string>("SampleUnitNumber") ?? ""; } set { SetValue("SampleUnitNumber", value); } }
    public string SampleDescription { get { return Get<string>("SampleDescription") ?? ""; } set { SetValue("SampleDescription", value); } }
    public string Units { get { return Get<string>("Units") ?? "FT"; } set { SetValue("Units", value); } }
    public double LengthFeet { get { return Get<double>("LengthFeet"); } set { SetValue("LengthFeet", value); } }
    public double LengthMeters { get { return Get<double>("LengthMeters"); } set { SetValue("LengthMeters", value); } }
    public double WidthFeet { get { return Get<double>("WidthFeet"); } set { SetValue("WidthFeet", value); } }
    public double WidthMeters { get { return Get<double>("WidthMeters"); } set { SetValue("WidthMeters", value); } }
    public double AreaFeet { get { return Get<double>("AreaFeet"); } set { SetValue("AreaFeet", value); } }
    public double AreaMeters { get { return Get<double>("AreaMeters"); } set { SetValue("AreaMeters", value); } }
  }

  public partial class ServiceInspectionSampleUnitCollection : DataComponentCollection<ServiceInspectionSampleUnit>
  {
    public int Inspection { get; set; }

    public override Result Load()
    {
      int inspection = Inspection;
      return LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "InspectionKey")) == inspection);
    }
  }

  /// <summary>
  /// A detail page an inspection type (InspTypeKey) shows on its inspections, when creating and
  /// updating them: a link to the page (ServiceInspDetailKey).
  /// </summary>
  public partial class ServiceInspectionTypeDetail : DataComponent
  {
    public ServiceInspectionTypeDetail() : base("ServiceInspectionTypeDetail", "TypeDetailKey")
    {
      DataStore.RegisterReference("ServiceInspectionTypeDetail", "ServiceInspDetailKey", "ServiceInspDetail");
      DataStore.RegisterReference("ServiceInspectionTypeDetail", "InspTypeKey", "InspectionType");
    }

    public int TypeDetailKey { get { return KeyValue; } set { KeyValue = value; } }
    public ServiceInspectionType InspTypeKey { get { return Ref<ServiceInspectionType>("InspTypeKey"); } }
    public ServiceInspDetail ServiceInspDetailKey
    {
      get { return Ref<ServiceInspDetail>("ServiceInspDetailKey"); }
      set { SetRef("ServiceInspDetailKey", value); }
    }
  }

  public partial class ServiceInspectionTypeDetailCollection : DataComponentCollection<ServiceInspectionTypeDetail>
  {
    /// <summary>The inspection type whose detail pages Load reads.</summary>
    public int InspTypeKey { get; set; }

    public override Result Load()
    {
      int type = InspTypeKey;
      return LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "InspTypeKey")) == type);
    }
  }

  /// <summary>A detail page: its applet class, title, order and the dates it is shown between.</summary>
  public partial class ServiceInspDetail : DataComponent
  {
    public ServiceInspDetail() : base("ServiceInspDetail", "ServiceInspDetailKey")
    {
    }

    public int ServiceInspDetailKey { get { return KeyValue; } set { KeyValue = value; } }
    public string ClassName { get { return Get<string>("ClassName") ?? ""; } set { SetValue("ClassName", value); } }
    public string Title { get { return Get<string>("Title"); } set { SetValue("Title", value); } }
    public int DisplayOrder { get { return Get<int>("DisplayOrder"); } set { SetValue("DisplayOrder", value); } }
    public DateTime EffectiveDate { get { return Get<DateTime>("EffectiveDate"); } set { SetValue("EffectiveDate", value); } }
    public DateTime ExpireDate { get { return Get<DateTime>("ExpireDate"); } set { SetValue("ExpireDate", value); } }
    public EventHandlerComponent AddOnConditionFormula { get { return Ref<EventHandlerComponent>("AddOnConditionFormula"); } }
  }
}
