<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetSegmentDefinitionCriteriaPage" %>
<wx:DropDownBox id="ddbAssetType" Bind="AssetSegmentDefinitionCriteria.AssetType.AssetType" ListBind="AssetTypeCollection" ListTextField="Description" ListValueField="AssetTypeCode" Command="OnAssetTypeChanged" runat="server" />
<wx:EditBox id="ebUnitType" Command="OnUnitTypePopup" runat="server" />
<wx:DropDownBox id="ddbRWType" runat="server">
  <wx:DropDownItem Text="Asset" Value="Asset" />
  <wx:DropDownItem Text="Attribute" Value="Attribute" />
  <wx:DropDownItem Text="Element" Value="Element" />
  <wx:DropDownItem Text="Lane" Value="Lane" />
  <wx:DropDownItem Text="Marking" Value="Marking" />
</wx:DropDownBox>
<wx:DropDownBox id="ddbRLType" runat="server" />
<wx:EditBox id="ebFeature" Command="OnFeaturePopup" runat="server" />
<wx:Button id="btnSave" Command="OnSaveAssetType" runat="server" />
<wx:Button id="btnCancel" Command="OnCancelAssetType" runat="server" />
