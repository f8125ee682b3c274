<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetCreateServiceIndex" %>
<wx:Label id="lbInspectionNo" runat="server" />
<wx:Grid id="GridIndexes" Bind="IndexHistories" KeyField="IndexHistoryKey" runat="server">
  <wx:GridColumn id="gridIndexType" Bind="Index.InspectionIndex" runat="server" />
  <wx:GridColumn id="gridRating" Bind="IndexValue" runat="server" />
</wx:Grid>
<wx:Button id="btnOnFinishButton" Command="OnFinishButton" runat="server" />
<wx:Button id="btnOpenInfoviewer" Command="OpenInfoviewer" runat="server" />
<wx:Button id="btnRestartWithSameInfo" Command="RestartWithSameInfo" runat="server" />
<wx:Button id="btnRestartWithSameInfoAndObs" Command="RestartWithSameInfoAndObs" runat="server" />
