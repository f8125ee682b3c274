// Stand-in for the Property module's address component (Welririx.Property): an address kept in the
// store's Address table by its key.
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Property
{
  public partial interface IAddress : IComponent
  {
    int AddressKey { get; set; }
  }

  public partial class Address : DataComponent, IAddress
  {
    public Address() : base("Address", "AddressKey") { }

    public int AddressKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }
  }
}
