<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="sGrid" runat="server">
  <wx:GridColumn id="InspectionIndexKey" Moniker="AssetInspectionIndex.InspectionIndexKey" runat="server" />
  <wx:GridColumn id="gcIndex" Moniker="AssetInspectionIndex.InspectionIndex" runat="server" />
  <wx:GridColumn id="gcIndexDescription" Moniker="AssetInspectionIndex.IndexDescription" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
