// Stand-in for the Property module's addresses (Welririx.Property): an address, kept in the
// store's Address table by its key, that assets and their location history name.
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Property
{
  public partial interface IAddress : IComponent
  {
    int AddressKey { get; set; }
  }

  public partial class Address : DataComponent, IAddress
  {
    public Address() : base("Address", "AddressKey")
    {
    }

    public int AddressKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }
  }
}
