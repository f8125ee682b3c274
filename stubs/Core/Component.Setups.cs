// Stand-in for the platform's business component base (Welririx.Core.Business): taking an item
// out of a collection's list (a grid row the user deleted before anything was stored).
namespace Welririx.Core.Business
{
  /// <summary>A collection whose list items can be taken out by the platform.</summary>
  internal interface IItemListRemover
  {
    bool RemoveFromList(object item);
  }

  public abstract partial class DataComponentCollection<T> : IItemListRemover
  {
    bool IItemListRemover.RemoveFromList(object item)
    {
      T t = item as T;
      return t != null && Items.Remove(t);
    }
  }
}
