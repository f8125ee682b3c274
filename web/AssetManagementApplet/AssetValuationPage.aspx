<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetValuationPage" %>
<wx:Grid id="gValuations" Bind="AssetValuations" KeyField="ValuationKey" runat="server">
  <wx:GridColumn id="Date" Bind="ValuationDate" runat="server" />
  <wx:GridColumn id="Effective" Bind="IsEffective" runat="server" />
</wx:Grid>
<wx:Button id="bValuationAdd" Command="OnValuationAdd" runat="server" />
