// Stand-in for the platform's business component base (Welririx.Core.Business): the table a
// component keeps its records in, asked for through IComponent.
namespace Welririx.Core.Business
{
  public partial interface IComponent
  {
    /// <summary>The table of the component's records; a collection names the class it holds.</summary>
    string TableName { get; }
  }

  public abstract partial class ComponentBase
  {
    string IComponent.TableName
    {
      get
      {
        var data = this as DataComponent;
        return data != null ? data.TableName : MonikerName;
      }
    }
  }
}
