<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssocAssetPopup" %>
<wx:AssetControl id="acAssocAsset" Bind="Asset.AssetKey" Moniker="Welririx.AssetManagement.Asset" runat="server">
  <wx:DropDownBox id="acAssocAsset_ddbAssetType" Moniker="Asset.AssetType.AssetType" runat="server" />
</wx:AssetControl>
<wx:EditBox id="ebID" Moniker="Asset.ID" runat="server" />
<wx:EditBox id="ebDescription" Moniker="Asset.UnitDesc" runat="server" />
<wx:DropDownBox id="ddbAssetStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
<wx:Button id="btnSearch" Command="PerformSearch" runat="server" />
<wx:Button id="btnSelect" Command="Rule_SelectInGrid" runat="server" />
<wx:Button id="btnCancel" Command="Rule_CancelSearch" runat="server" />
<wx:Grid id="gAssetPopup" KeyField="AssetKey" runat="server">
  <wx:GridColumn id="AssetKey" Bind="Asset.AssetKey" Moniker="Asset.AssetKey" runat="server" />
  <wx:GridColumn id="ID" Bind="Asset.ID" Moniker="Asset.ID" runat="server" />
  <wx:GridColumn id="Type" Bind="Asset.AssetType.Description" Moniker="Asset.AssetType.Description" runat="server" />
  <wx:GridColumn id="Description" Bind="Asset.UnitDesc" Moniker="Asset.UnitDesc" runat="server" />
</wx:Grid>
