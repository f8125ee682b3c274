// Stand-in for the platform's business components (Welririx.Core.Business): the component that
// owns a component (a typed asset owns its asset record), when its owner set it.
namespace Welririx.Core.Business
{
  public partial interface IComponent
  {
    /// <summary>The component this one belongs to; null when it stands alone.</summary>
    IComponent Parent { get; }
  }

  public abstract partial class ComponentBase
  {
    public IComponent Parent { get; set; }
  }
}
