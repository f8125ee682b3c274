<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetBrowserDetail_Roadway" %>
<wx:GroupBox id="gbAssetInfo" runat="server">
  <wx:EditBox id="ebUnitID" Bind="Roadway.ID" runat="server" />
  <wx:EditBox id="EBAssetDescription" Bind="Roadway.Asset.UnitDesc" runat="server" />
  <wx:DropDownBox id="RWType" runat="server" />
  <wx:DropDownBox id="ddbUOM" runat="server" />
  <wx:DropDownBox id="ddbDirFrom" runat="server" />
  <wx:DropDownBox id="ddbDirTo" runat="server" />
  <wx:EditBox id="ebLength" runat="server" />
  <wx:EditBox id="ebAssetCost" runat="server" />
  <wx:EditBox id="ebAggCost" runat="server" />
</wx:GroupBox>
