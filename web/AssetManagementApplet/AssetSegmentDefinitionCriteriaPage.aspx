<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetSegmentDefinitionCriteriaPage" %>
<wx:DropDownBox id="ddbAssetType" Bind="AssetSegmentDefinitionCriteria.AssetType.AssetType" ListBind="AssetTypeCollection" ListTextField="Description" ListValueField="AssetTypeCode" runat="server" />
<wx:EditBox id="ebUnitType" runat="server" />
<wx:DropDownBox id="ddbRWType" runat="server">
  <wx:DropDownItem Text="Asset" Value="Asset" />
  <wx:DropDownItem Text="Attribute" Value="Attribute" />
  <wx:DropDownItem Text="Element" Value="Element" />
  <wx:DropDownItem Text="Lane" Value="Lane" />
  <wx:DropDownItem Text="Marking" Value="Marking" />
</wx:DropDownBox>
<wx:DropDownBox id="ddbRLType" runat="server" />
<wx:EditBox id="ebFeature" runat="server" />
