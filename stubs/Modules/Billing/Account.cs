// Stand-in for the Billing module's customer account (Welririx.Billing): an account kept in the
// store's Account table, known by its account number, billed at an address.
using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Property;

namespace Welririx.Billing
{
  public partial interface IAccount : IComponent
  {
    int AccountKey { get; set; }
    string Number { get; set; }
    IAddress Address { get; }
    /// <summary>Loads the account of the number held; NoDataFound when there is none.</summary>
    new Result LoadByID();
  }

  public partial class Account : DataComponent, IAccount
  {
    public Account() : base("Account", "AccountKey") { }

    public int AccountKey
    {
      get { return KeyValue; }
      set { KeyValue = value; }
    }

    public string Number
    {
      get { return Get<string>("Number"); }
      set { SetValue("Number", value); }
    }

    public IAddress Address { get { return Ref<Welririx.Property.Address>("Address"); } }

    public new Result LoadByID()
    {
      string number = Number;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r =>
        string.Equals(Converter.CastToString(DataStore.Get(r, "Number")), number, StringComparison.OrdinalIgnoreCase));
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }
}
