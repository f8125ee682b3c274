// Stand-in for the inventory module's part catalog (Welririx.Inventory), for the asset wizard's
// associated parts: a part's key.
namespace Welririx.Inventory
{
  public partial interface IPartCatalog
  {
    int PartKey { get; set; }
  }

  public partial class PartCatalog
  {
    public int PartKey { get { return KeyValue; } set { KeyValue = value; } }
  }
}
