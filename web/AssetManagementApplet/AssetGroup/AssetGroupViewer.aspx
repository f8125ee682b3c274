<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetGroupViewerPage" %>
<wx:EditBox id="ebAssetGroupID" Bind="AssetGroup.AssetGroupID" runat="server" />
<wx:EditBox id="ebDescription" Bind="AssetGroup.Description" runat="server" />
<wx:Grid id="gridGroupAssets" Bind="AssetGroup.GroupAssets" KeyField="GroupItemKey" MultiSelect="true" runat="server">
  <wx:GridColumn id="gcComponentOrder" Bind="ComponentOrder" runat="server" />
  <wx:GridColumn id="gcGroupItemKey" Bind="GroupItemKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Bind="AssetID" runat="server" />
  <wx:GridColumn id="gcAssetType" Bind="AssetTypeDescription" runat="server" />
</wx:Grid>
<wx:Button id="btnDetachAssets" Command="DetachAssets" runat="server" />
<wx:Button id="btnRemoveExpiredAssets" Command="RemoveExpiredAssets" runat="server" />
<wx:Button id="btnPresentConditionReport" Command="PresentConditionReport" runat="server" />
<wx:Button id="btnUpdateRule" Command="UpdateRule" runat="server" />
<wx:Button id="btnAssetLookupPopup" Command="AssetLookupPopup" runat="server" />
