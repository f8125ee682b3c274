<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssocAssetPopup" %>
<wx:AssetControl id="acAssocAsset" runat="server" />
<wx:EditBox id="ebID" Moniker="Asset.ID" runat="server" />
<wx:EditBox id="ebDescription" Moniker="Asset.UnitDesc" runat="server" />
<wx:EditBox id="ddbAssetStatus" runat="server" />
<wx:Grid id="gAssetPopup" KeyField="AssetKey" runat="server">
  <wx:GridColumn id="AssetKey" Bind="Asset.AssetKey" Moniker="Asset.AssetKey" runat="server" />
  <wx:GridColumn id="ID" Bind="Asset.ID" Moniker="Asset.ID" runat="server" />
  <wx:GridColumn id="Type" Bind="Asset.AssetType.Description" Moniker="Asset.AssetType.Description" runat="server" />
  <wx:GridColumn id="Description" Bind="Asset.UnitDesc" Moniker="Asset.UnitDesc" runat="server" />
</wx:Grid>
