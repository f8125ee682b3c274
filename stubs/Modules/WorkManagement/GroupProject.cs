// Stand-in for the Work Management module's group project (Welririx.WorkManagement): a project
// that work orders for several assets belong to, a row of the GroupProject table.
using Welririx.Core.Business;

namespace Welririx.WorkManagement
{
  public partial interface IGroupProject : IComponent
  {
    int GroupProjectKey { get; set; }
  }

  public partial class GroupProject : DataComponent, IGroupProject
  {
    public GroupProject() : base("GroupProject", "GroupProjectKey") { }

    public int GroupProjectKey { get { return KeyValue; } set { KeyValue = value; } }
  }
}
