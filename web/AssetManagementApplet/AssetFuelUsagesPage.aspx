<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetFuelUsagesPage" %>
<wx:Grid id="gFuelUsage" Bind="AssetFuelUsages" KeyField="FuelKey" OnRowDeleteRuleId="OnFuelDelete" runat="server">
  <wx:GridColumn id="Filled" Bind="FilledDateTime" Command="OnFuelUpdate" runat="server" />
  <wx:GridColumn id="Units" Bind="Units" runat="server" />
  <wx:GridColumn id="TotalUsage" Bind="TotalUsage" runat="server" />
</wx:Grid>
<wx:Button id="bFuelAdd" Command="OnFuelAdd" runat="server" />
