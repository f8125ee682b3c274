// Stand-in for the platform's business component base (Welririx.Core.Business): taking an item
// out of a collection's list (a grid row the user deleted before anything was stored), putting a new
// item into it (a grid row the user added), and a collection's items by position.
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

namespace Welririx.Core.Business
{
  public partial interface IComponentCollection
  {
    /// <summary>The item at the position, in the order the collection loaded them.</summary>
    IComponent this[int index] { get; }
  }

  public abstract partial class DataComponentCollection<T>
  {
    IComponent IComponentCollection.this[int index] { get { return Items[index]; } }
  }
}

namespace Welririx.Core.Business
{
  /// <summary>A collection that makes a new item of its kind and takes it into its list (unsaved).</summary>
  internal interface IItemListAdder
  {
    IComponent NewListItem();
    void AddToList(IComponent item);
  }

  public abstract partial class DataComponentCollection<T> : IItemListAdder
  {
    IComponent IItemListAdder.NewListItem() { return new T(); }
    void IItemListAdder.AddToList(IComponent item) { Items.Add((T) item); }
  }
}
