<%@ Control Language="c#" Inherits="Welririx.AssetManagement.InfoViewer_PerfInds" %>
<wx:Grid id="gPerfInds" Bind="Asset.PerformanceIndicators" KeyField="PerformanceKey" runat="server">
  <wx:GridColumn id="gcCode" Bind="Code.Code" runat="server" />
  <wx:GridColumn id="gcUOM" Bind="UnitOfMeasure.Code" runat="server" />
  <wx:GridColumn id="gcLowest" Bind="LowestValue" runat="server" />
  <wx:GridColumn id="gcHighest" Bind="HighestValue" runat="server" />
</wx:Grid>
<wx:Button id="bPerfIndsAdd" Command="OnPerfIndsAdd" runat="server" />
<wx:Button id="bPerfIndsUpd" Command="OnPerfIndsUpd" runat="server" />
