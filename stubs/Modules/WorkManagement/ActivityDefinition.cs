// Stand-in for the Work Management module's activity definitions (Welririx.WorkManagement): an
// activity, found by its code, and the standard work order it uses by default.
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.WorkManagement
{
  public partial interface IActivityDefinition : IComponent
  {
    int ActivityDefinitionKey { get; set; }
    string ActivityCode { get; set; }
    IStandardWorkOrder StandardWorkOrder { get; }
  }

  public partial class ActivityDefinition : DataComponent, IActivityDefinition
  {
    public ActivityDefinition() : base("ActivityDefinition", "ActivityDefinitionKey")
    {
    }

    public int ActivityDefinitionKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public string ActivityCode
    {
      get { return Get<string>("ActivityCode"); }
      set { SetValue("ActivityCode", value); }
    }

    public IStandardWorkOrder StandardWorkOrder
    {
      get { return Ref<StandardWorkOrder>("StandardWorkOrder"); }
    }

    /// <summary>Loads the activity of the code it holds; NoDataFound when there is none.</summary>
    public override Result Load()
    {
      string code = ActivityCode;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r => Converter.CastToString(DataStore.Get(r, "ActivityCode")) == code);
      if (string.IsNullOrEmpty(code) || row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }
}
