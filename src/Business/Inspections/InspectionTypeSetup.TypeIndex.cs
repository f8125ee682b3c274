using System;
using System.Collections;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement
{
  /// <summary>A condition index attached to an inspection type: the inspections of the type calculate it.</summary>
  public partial class ServiceInspectionTypeIndex : DataComponent
  {
    public ServiceInspectionTypeIndex() : base("ServiceInspectionTypeIndex", "TypeIndexKey")
    {
    }

    public int TypeIndexKey { get { return KeyValue; } set { KeyValue = value; } }
    public ServiceInspectionType InspectionType { get { return Ref<ServiceInspectionType>("InspectionType"); } }
    public AssetInspectionIndex Index { get { return Ref<AssetInspectionIndex>("Index"); } }
  }

  /// <summary>The indexes attached to an inspection type (InspectionType); only the one of Index when it is set.</summary>
  public partial class ServiceInspectionTypeIndexCollection : DataComponentCollection<ServiceInspectionTypeIndex>
  {
    public int InspectionType { get; set; }
    public int Index { get; set; }

    public override Result Load()
    {
      int type = InspectionType;
      int index = Index;
      Result result = LoadWhere(row => Converter.CastToInt(DataStore.Get(row, "InspectionType")) == type
        && (index <= 1 || Converter.CastToInt(DataStore.Get(row, "Index")) == index));
      return Count == 0 ? Result.NoDataFound : result;
    }

    /// <summary>Fills the table with the names of the inspection type's indexes by index key.</summary>
    public Result GetIndexByInspKey(int inspectionType, Hashtable indexes)
    {
      InspectionType = inspectionType;
      Index = 0;
      Result result = Load();
      foreach (ServiceInspectionTypeIndex link in this)
        indexes[link.Index.InspectionIndexKey] = link.Index.InspectionIndex;
      return result.IsNoDataFound ? Result.Success : result;
    }
  }

  /// <summary>The indexes attached to an inspection type, and the picker that attaches more.</summary>
  public class ServiceInspectionTypeIndexInfoApplet : AssetServiceInspIndexInfoApplet
  {
    protected override string m_MON_SERVINSPNDX { get { return "Welririx.AssetManagement.ServiceInspectionTypeIndex"; } }

    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      CompList.Add(m_MON_SERVINSPNDX + "Collection", m_CL_INSPINDXS);
      return result;
    }
  }
}
