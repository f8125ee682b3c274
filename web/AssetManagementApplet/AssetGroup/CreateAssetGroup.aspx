<%@ Page Language="c#" Inherits="Welririx.AssetManagement.CreateAssetGroupPage" %>
<wx:EditBox id="ebAssetGroupID" Bind="AssetGroup.AssetGroupID" Required="true" runat="server" />
<wx:EditBox id="ebDescription" Bind="AssetGroup.Description" runat="server" />
<wx:Grid id="gridGroupAssets" Bind="AssetGroup.GroupAssets" KeyField="GroupItemKey" OnRowDeleteRuleId="AssetDeleted" runat="server">
  <wx:GridColumn id="gcComponentOrder" Bind="ComponentOrder" runat="server" />
  <wx:GridColumn id="gcAssetID" Bind="AssetID" runat="server" />
  <wx:GridColumn id="gcAssetType" Bind="AssetTypeDescription" runat="server" />
  <wx:GridColumn id="gcDescription" Bind="AssetDescription" runat="server" />
</wx:Grid>
<wx:Button id="btnSave" Command="SaveAssetGroupRule" runat="server" />
<wx:Button id="btnAssetLookupPopup" Command="AssetLookupPopup" ValidatesPageControls="false" runat="server" />
