<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetCreateServiceIndex" %>
<wx:Label id="lbInspectionNo" runat="server" />
<wx:Grid id="GridIndexes" Bind="IndexHistories" KeyField="IndexHistoryKey" runat="server">
  <wx:GridColumn id="gridIndexType" Bind="Index.InspectionIndex" runat="server" />
  <wx:GridColumn id="gridRating" Bind="IndexValue" runat="server" />
</wx:Grid>
