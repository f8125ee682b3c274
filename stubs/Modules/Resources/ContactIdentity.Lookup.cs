// Stand-in for the Resources module's contact identity (Welririx.Resources), for the asset
// lookup's contractor criterion: the identity's key and the contractor id it is known by.
namespace Welririx.Resources
{
  public partial interface IContactIdentity
  {
    int IdentityKey { get; set; }
    string ContractorId { get; set; }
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
  }
}
