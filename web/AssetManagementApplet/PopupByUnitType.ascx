<%@ Control Language="c#" Inherits="Welririx.AssetManagement.PopupByUnitType" %>
<wx:EditBox id="ebUnitID" Moniker="Asset.ID" runat="server" />
<wx:Button id="btnSearch" Command="PerformSearch" runat="server" />
<wx:Button id="btnSelect" Command="SelectRecord" runat="server" />
<wx:Grid id="gridEmployeeByJobClass" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="Asset.AssetKey" runat="server" />
  <wx:GridColumn id="ID" Moniker="Asset.ID" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="Asset.UnitDesc" runat="server" />
</wx:Grid>
