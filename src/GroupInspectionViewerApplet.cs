using Welririx.Core;
using Welririx.UI.Web;

namespace Welririx.AssetManagement
{
  /// <summary>Shows a group inspection: the service inspection of each of its assets.</summary>
  public class GroupInspectionViewerApplet : ChildVisualApplet
  {
    public Result InitView(int groupInspectionKey)
    {
      GroupInspection group = NewComponent<GroupInspection>();
      group.GroupInspectionKey = groupInspectionKey;
      Result result = group.LoadByKey();
      // The window opens only when the group inspection exists, as the other viewers do.
      if (!result.IsSuccess || result.IsNoDataFound)
        return result;
      CompList.Add(group, "GroupInspection");
      return OpenWindow(PagePath + "/GroupInspectionViewer.aspx");
    }
  }
}
