// Stand-in for the Property module's address component (Welririx.Property): what a search over
// records that refer to an address selects of it, and the tables such a select joins.
using Welririx.Core;
using Welririx.Core.Data;

namespace Welririx.Property
{
  public partial interface IAddress
  {
    Result GetSearchParams(string module, string prefix, DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderBy, bool keysOnly, bool distinct);
    Result AddTablesToSchema(SchemaLoader loader, string module, string prefix, ref CDBSchema schema);
  }

  public partial class Address
  {
    /// <summary>
    /// Adds the address fields under the common id prefix (the path to an address column) to
    /// the select: its description, or only its key when keysOnly.
    /// </summary>
    public Result GetSearchParams(string module, string prefix, DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderBy, bool keysOnly, bool distinct)
    {
      if (select == null)
        return Result.Success;
      select.Add(new IDOperativeByCommonID(module, prefix + (keysOnly ? ".AddressKey" : ".Description")));
      return Result.Success;
    }

    /// <summary>Adds the address table that the prefix's path reaches to the schema.</summary>
    public Result AddTablesToSchema(SchemaLoader loader, string module, string prefix, ref CDBSchema schema)
    {
      return loader.AddToSchemaByCommonID(module, prefix, ref schema);
    }
  }
}
