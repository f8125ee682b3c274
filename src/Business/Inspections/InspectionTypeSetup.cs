using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>
  /// The plainest concrete inspection type setup: the module's setup applets are bases whose
  /// per-asset-type subclasses (naming the type's inspection type components) are not in this
  /// module. This one sets up the service inspection types of the asset type it is opened with.
  /// </summary>
  public class ServiceInspectionTypeSetupApplet : AssetInspectionTypeApplet
  {
    protected override int m_AssetType { get { return GetStateValue<int>("SetupAssetType"); } }
    protected override string m_MON_SERVINSPTYPE { get { return "Welririx.AssetManagement.ServiceInspectionType"; } }
    protected override string m_MON_SERVINSPTYPEOBS { get { return "Welririx.AssetManagement.ObservationDefinition"; } }
    protected override string m_APP_SERVINSPINFO { get { return "Welririx.AssetManagement.ServiceInspectionTypeInfoApplet"; } }
    protected override string m_APP_SERVINSPTYPEOBSINFO { get { return "Welririx.AssetManagement.ServiceInspectionTypeObsInfoApplet"; } }
    protected override string m_MON_SERVINSPTYPENDX { get { return "Welririx.AssetManagement.ServiceInspectionTypeIndex"; } }
    protected override string m_APP_SERVINSPTYPENDXINFO { get { return "Welririx.AssetManagement.ServiceInspectionTypeIndexInfoApplet"; } }
    protected override string m_MON_SERVINSPTYPESEV { get { return "Welririx.AssetManagement.ObservationSeverityDegree"; } }
    protected override string m_APP_SERVINSPTYPESEVINFO { get { return "Welririx.AssetManagement.ServiceInspectionTypeObsSevInfoApplet"; } }
    protected override string m_APP_SERVINSPTYPEOBSDETAIL { get { return "Welririx.AssetManagement.ServiceInspectionTypeObsDetailApplet"; } }
    protected override string m_APP_SERVINSPTYPEDETAIL { get { return "Welririx.AssetManagement.ServiceInspectionTypeDetailPageApplet"; } }
    protected override string m_APP_SERVINSPTYPECOMPINFO { get { return "Welririx.AssetManagement.ServiceInspectionTypeCompInfoApplet"; } }

    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      CompList.Add(m_MON_SERVINSPTYPE, m_CL_SERVINSPTYPE);
      CompList.Add("Welririx.AssetManagement.InspectionTypeComponentType", m_CL_SERVINSPTYPECOMP);
      CompList.Add(m_MON_SERVINSPTYPEOBS, m_CL_SERVINSPTYPEOBS);
      CompList.Add(m_MON_SERVINSPTYPESEV, m_CL_SERVINSPTYPESEV);
      return result;
    }

    /// <summary>Opens the setup of the asset type's inspection types.</summary>
    public Result InitView(int assetType)
    {
      SaveStateValue("SetupAssetType", assetType);
      return InitView();
    }
  }

  /// <summary>The list of the asset type's service inspection types, and the add and update popup.</summary>
  public class ServiceInspectionTypeInfoApplet : AssetServiceInspTypeInfoApplet
  {
    protected override string m_MON_SERVINSPTYPE { get { return "Welririx.AssetManagement.ServiceInspectionType"; } }

    /// <summary>A system asset type's inspection types have their access groups in its inspection group, as other types'.</summary>
    protected override string m_InspTypeAccessGroupPath { get { return SetupAssetType.GetInspectionAccessPath(); } }

    protected override int m_InspTypeParentAccessGroupKey
    {
      get
      {
        int key = 0;
        SetupAssetType.GetInspectionAccessGroup(ref key);
        return key;
      }
    }

    IAssetType SetupAssetType
    {
      get
      {
        IAssetType type = NewComponent<IAssetType>();
        type.AssetType = Converter.CastToInt(GetStateValue("AssetType"));
        return type;
      }
    }

    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      CompList.Add(m_MON_SERVINSPTYPE + "Collection", m_CL_SERVINSPTYPES);
      CompList.Add(m_MON_SERVINSPTYPE, m_CL_SERVINSPTYPE);
      return result;
    }
  }

  /// <summary>The detail pages an inspection type shows on its inspections, in their order.</summary>
  public class ServiceInspectionTypeDetailPageApplet : AssetServiceTypeDetailPageApplet
  {
    protected override string m_APP_CREATESERVDETAIL { get { return "Welririx.AssetManagement.ServiceInspectionCreateTypeDetailApplet"; } }

    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      CompList.Add("Welririx.AssetManagement.ServiceInspectionTypeDetailCollection", m_CL_SERVINSPTYPEDETAIL);
      return result;
    }
  }

  /// <summary>Defines a detail page (its applet class, title, order and dates) of an inspection type.</summary>
  public class ServiceInspectionCreateTypeDetailApplet : AssetCreateServiceTypeDetailApplet
  {
    protected override string m_MON_SERVINSPTYPEDETAIL { get { return "Welririx.AssetManagement.ServiceInspectionTypeDetail"; } }

    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      CompList.Add("Welririx.AssetManagement.ServiceInspDetail", m_CL_SERVINSPDETAIL);
      return result;
    }
  }

  /// <summary>The detail of one observation code of an inspection type.</summary>
  public class ServiceInspectionTypeObsDetailApplet : AssetServiceInspTypeObsDetailApplet
  {
    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      CompList.Add("Welririx.AssetManagement.ObservationDefinition", m_CL_SERVINSPTYPEOBS);
      return result;
    }
  }

  /// <summary>The observation codes of an inspection type, and the add and update popup.</summary>
  public class ServiceInspectionTypeObsInfoApplet : AssetServiceInspTypeObsInfoApplet
  {
    protected override string m_MON_SERVINSPTYPEOBS { get { return "Welririx.AssetManagement.ObservationDefinition"; } }

    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      CompList.Add(m_MON_SERVINSPTYPEOBS + "Collection", m_CL_SERVINSPTYPEOBS);
      CompList.Add(m_MON_SERVINSPTYPEOBS, m_CL_OBSERVATION);
      return result;
    }
  }

  /// <summary>The observation codes of an inspection type (InspectionType).</summary>
  public partial class ObservationDefinitionCollection : DataComponentCollection<ObservationDefinition>
  {
    public int InspectionType { get; set; }

    public override Result Load()
    {
      int type = InspectionType;
      Result result = LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "InspectionType")) == type);
      return Count == 0 ? Result.NoDataFound : result;
    }

    /// <summary>Fills the table with the codes of the inspection type's observations by key.</summary>
    public Result GetObservationsByInspKey(int inspectionType, System.Collections.Hashtable codes)
    {
      InspectionType = inspectionType;
      Result result = Load();
      foreach (ObservationDefinition definition in this)
        codes[definition.ObservationDefinitionKey] = definition.ObservationCode;
      return result.IsNoDataFound ? Result.Success : result;
    }
  }
}
