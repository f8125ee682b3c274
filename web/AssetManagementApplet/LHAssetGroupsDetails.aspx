<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gridAssetGroups" Bind="AssetGroupItems" KeyField="AssetGroup.GroupKey" runat="server">
  <wx:GridColumn id="gcGroupKey" Bind="AssetGroup.GroupKey" runat="server" />
  <wx:GridColumn id="gcGroupID" Bind="AssetGroup.AssetGroupID" runat="server" />
  <wx:GridColumn id="gcDescription" Bind="AssetGroup.Description" runat="server" />
  <wx:GridColumn id="gcOrder" Bind="ComponentOrder" runat="server" />
</wx:Grid>
<wx:Button id="bDelete" Command="DeleteAssetGroups" runat="server" />
<wx:Button id="bAdd" Command="AddAssetGroups" runat="server" />
