// Stand-in for the Inventory module's part catalog (Welririx.Inventory): a part the agency stocks,
// kept in the store's PartCatalog table and known by its part number.
using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Inventory
{
  public partial interface IPartCatalog : IComponent
  {
    string PartNumber { get; set; }
    string Description { get; }
  }

  public partial class PartCatalog : DataComponent, IPartCatalog
  {
    public PartCatalog() : base("PartCatalog", "PartKey") { }

    public string PartNumber
    {
      get { return Get<string>("PartNumber"); }
      set { SetValue("PartNumber", value); }
    }

    public string Description { get { return Get<string>("Description"); } }

    /// <summary>Loads the part of the part number held; NoDataFound when there is none.</summary>
    public override Result Load()
    {
      string number = PartNumber;
      StoreRow row = DataStore.Table(TableName).FirstOrDefault(r =>
        string.Equals(Converter.CastToString(DataStore.Get(r, "PartNumber")), number, StringComparison.OrdinalIgnoreCase));
      if (row == null)
        return Result.NoDataFound;
      LoadFrom(row);
      return Result.Success;
    }
  }
}
