// Stand-in for the Resources module's contact component (Welririx.Resources): a person or company
// that assets, warranties and inspections name, kept in the store's ContactIdentity table.
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Resources
{
  public partial interface IContactIdentity : IComponent
  {
    int ContactKey { get; set; }
    string Name { get; set; }
    Result LoadByKey();
  }

  public partial class ContactIdentity : DataComponent, IContactIdentity
  {
    public ContactIdentity() : base("ContactIdentity", "ContactKey") { }

    public int ContactKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public string Name
    {
      get { return Get<string>("Name"); }
      set { SetValue("Name", value); }
    }
  }
}
