<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetFuelUsagesPage" %>
<wx:Grid id="gFuelUsage" Bind="AssetFuelUsages" KeyField="FuelKey" runat="server">
  <wx:GridColumn id="Filled" Bind="FilledDateTime" runat="server" />
  <wx:GridColumn id="Units" Bind="Units" runat="server" />
  <wx:GridColumn id="TotalUsage" Bind="TotalUsage" runat="server" />
</wx:Grid>
<wx:Button id="btnOnFuelAdd" Command="OnFuelAdd" runat="server" />
<wx:Button id="btnOnFuelDelete" Command="OnFuelDelete" runat="server" />
<wx:Button id="btnOnFuelUpdate" Command="OnFuelUpdate" runat="server" />
