<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetSegmentDefinitionCriteriaPage" %>
<wx:DropDownBox id="ddbAssetType" Bind="AssetSegmentDefinitionCriteria.AssetType.AssetType" runat="server">
  <wx:DropDownItem Text="" Value="1" />
  <wx:DropDownItem Text="Water Main" Value="10" />
  <wx:DropDownItem Text="Water Valve" Value="14" />
  <wx:DropDownItem Text="Pump" Value="17" />
</wx:DropDownBox>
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
<wx:Button id="btnOnSaveAssetType" Command="OnSaveAssetType" runat="server" />
<wx:Button id="btnOnCancelAssetType" Command="OnCancelAssetType" runat="server" />
