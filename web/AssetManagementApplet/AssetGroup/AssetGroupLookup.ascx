<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:NavigationBar id="NavigationBar1" runat="server">
  <wx:Button id="btnSelect" Command="OnSelect" runat="server" />
  <wx:Button id="btnAction" runat="server" />
</wx:NavigationBar>
<wx:EditBox id="ebAssetGroupID" Moniker="AssetGroup.AssetGroupID" Format="Text" runat="server" />
<wx:EditBox id="ebDescription" Moniker="AssetGroup.Description" Format="Text" runat="server" />
<wx:Grid id="gdSearch" KeyColumn="gcGroupKey" MultiSelect="true" runat="server">
  <wx:GridColumn id="gcGroupKey" Bind="AssetGroup.GroupKey" Moniker="AssetGroup.GroupKey" runat="server" />
  <wx:GridColumn id="gcAssetGroupID" Bind="AssetGroup.AssetGroupID" Moniker="AssetGroup.AssetGroupID" runat="server" />
  <wx:GridColumn id="gcDescription" Bind="AssetGroup.Description" Moniker="AssetGroup.Description" runat="server" />
</wx:Grid>
<wx:Button id="btnPerformSearch" Command="PerformSearch" runat="server" />
<wx:Button id="btnCreateGroupInspectionRule" Command="CreateGroupInspectionRule" runat="server" />
<wx:Button id="btnCreateGroupProjectRule" Command="CreateGroupProjectRule" runat="server" />
<wx:Button id="btnDeleteAssetGroupsRule" Command="DeleteAssetGroupsRule" runat="server" />
