// Stand-in for the Resources module's contact component (Welririx.Resources), for inspection
// costs: a contact that works as a contractor has a contractor id; its identity key is its key.
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources
{
  public partial interface IContactIdentity
  {
    int IdentityKey { get; set; }
    string ContractorId { get; set; }
    /// <summary>Loads the contact of the contractor id held; NoDataFound when there is none.</summary>
    Result LoadByContractorId();
    /// <summary>The contact's name as it is shown.</summary>
    string GetPrettyName();
  }

  public partial class ContactIdentity
  {
    public int IdentityKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public string ContractorId
    {
      get { return Get<string>("ContractorId"); }
      set { SetValue("ContractorId", value); }
    }

    public Result LoadByContractorId()
    {
      string id = ContractorId;
      StoreRow row = string.IsNullOrEmpty(id) ? null : DataStore.Table("ContactIdentity").FirstOrDefault(r => string.Equals(Converter.CastToString(DataStore.Get(r, "ContractorId")), id, System.StringComparison.OrdinalIgnoreCase));
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }

    public string GetPrettyName()
    {
      return Name ?? "";
    }
  }
}
