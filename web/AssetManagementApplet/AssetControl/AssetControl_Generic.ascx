<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="SearchEdit_ebMainAssetID" ZoomRule="OnAssetInfoViewer" runat="server" />
<wx:Label id="lblAddress" runat="server" />
<wx:UserControlContainer id="uccAddressControl" runat="server" />
<wx:Button id="btnSearch" Command="PerformSearch" runat="server" />
<wx:Button id="btnSelect" Command="SelectRecord" runat="server" />
<wx:Grid id="grdSearch" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="Asset.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="Asset.ID" runat="server" />
  <wx:GridColumn id="gcAssetType" Moniker="Asset.AssetType.Description" runat="server" />
  <wx:GridColumn id="gcUnitType" Moniker="Asset.UnitType" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="Asset.UnitDesc" runat="server" />
  <wx:GridColumn id="gcAddress" Moniker="Asset.Address.AddressKey" runat="server" />
</wx:Grid>
