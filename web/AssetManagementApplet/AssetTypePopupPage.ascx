<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetTypePopupPage" %>
<wx:EditBox id="ebDescription" Moniker="AssetType.Description" runat="server" />
<wx:Grid id="gAssetType" KeyField="AssetType.AssetType" runat="server">
  <wx:GridColumn id="COMPTYPE" Moniker="AssetType.AssetType" runat="server" />
  <wx:GridColumn id="COMPDESC" Moniker="AssetType.Description" runat="server" />
</wx:Grid>
<wx:Button id="btnPerformSearch" Command="PerformSearch" runat="server" />
<wx:Button id="btnOnSelect" Command="OnSelect" runat="server" />
