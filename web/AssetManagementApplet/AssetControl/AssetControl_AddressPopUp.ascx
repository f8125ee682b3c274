<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetControl_AddressPopUp1" %>
<wx:Label id="lbAddress" runat="server" />
<wx:UserControlContainer id="AddressUCC1" runat="server" />
<wx:Button id="btnSearch" Command="PerformSearch" runat="server" />
<wx:Button id="btnSelect" Command="SelectRecord" runat="server" />
<wx:Grid id="gdSearch" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="Asset.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="Asset.ID" runat="server" />
  <wx:GridColumn id="gcAssetType" Moniker="Asset.AssetType.Description" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="Asset.UnitDesc" runat="server" />
</wx:Grid>
