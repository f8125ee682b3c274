// Stand-in for the Work Management module's standard work orders (Welririx.WorkManagement): a
// named work order template, valid for the activities that use it.
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.WorkManagement
{
  public partial interface IStandardWorkOrder : IComponent
  {
    string Name { get; set; }
    /// <summary>Loads the standard work order of the name it holds.</summary>
    new Result LoadByID();
    bool ValidActivity(string activityCode);
  }

  public partial class StandardWorkOrder : DataComponent, IStandardWorkOrder
  {
    public StandardWorkOrder() : base("StandardWorkOrder", "StandardWorkOrderKey")
    {
    }

    public string Name
    {
      get { return Get<string>("Name"); }
      set { SetValue("Name", value); }
    }

    public new Result LoadByID()
    {
      string name = Name;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r => Converter.CastToString(DataStore.Get(r, "Name")) == name);
      if (string.IsNullOrEmpty(name) || row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }

    /// <summary>Whether the activity of the code names this standard work order as its own.</summary>
    public bool ValidActivity(string activityCode)
    {
      int key = KeyValue;
      return DataStore.Table("ActivityDefinition").Any(r =>
        Converter.CastToString(DataStore.Get(r, "ActivityCode")) == activityCode
        && Converter.CastToInt(DataStore.Get(r, "StandardWorkOrder")) == key);
    }
  }
}
