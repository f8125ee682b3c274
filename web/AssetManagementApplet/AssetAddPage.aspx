<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetAddPage" %>
<wx:EditBox id="ebID" Bind="Asset.ID" runat="server" />
<wx:EditBox id="ebUnitDesc" Bind="Asset.UnitDesc" runat="server" />
<wx:Grid id="gAssocAssets" KeyField="gcAssetsKey" runat="server">
  <wx:GridColumn id="gcAssetType" runat="server" />
  <wx:GridColumn id="gcFromID" runat="server" />
  <wx:GridColumn id="gcDescription" runat="server" />
  <wx:GridColumn id="gcAssetsKey" Bind="AssetKey" runat="server" />
</wx:Grid>
<wx:Button id="bAssocAdd" Command="OnAssocAssetsAdd" runat="server" />
<wx:Button id="bPrev" Command="OnPrevFromAddPage" runat="server" />
<wx:Button id="bNext" Command="OnNextFromAddPage" runat="server" />
