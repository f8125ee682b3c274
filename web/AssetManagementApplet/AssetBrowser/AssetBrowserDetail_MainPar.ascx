<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetBrowserDetail_MainPar" %>
<wx:GroupBox id="gbAssetInfo" runat="server">
  <wx:EditBox id="ebAssetType" Bind="Asset.AssetType.Description" runat="server" />
  <wx:EditBox id="ebUnitID" Bind="Asset.ID" runat="server" />
  <wx:EditBox id="ebDescription" Bind="Asset.UnitDesc" runat="server" />
  <wx:EditBox id="ebArea" Bind="Asset.Area" runat="server" />
  <wx:EditBox id="ebMainTypeFrom" Bind="Asset.UnitIDType.Description" runat="server" />
  <wx:EditBox id="ebMainIDFrom" Bind="Asset.UnitIDAsset.ID" runat="server" />
  <wx:EditBox id="ebMainTypeTo" Bind="Asset.UnitID2Type.Description" runat="server" />
  <wx:EditBox id="ebMainIDTo" Bind="Asset.UnitID2Asset.ID" runat="server" />
  <wx:EditBox id="ebParLineNo" Bind="Asset.ParallelLineNumber" runat="server" />
  <wx:EditBox id="ebSubArea" Bind="Asset.SubArea" runat="server" />
  <wx:EditBox id="ebDistrict" Bind="Asset.District" runat="server" />
  <wx:EditBox id="ebLocation" Bind="Asset.Location" runat="server" />
  <wx:EditBox id="EBExpireDate" Bind="Asset.ExpireDate" runat="server" />
  <wx:EditBox id="EBExpiredBy" Bind="Asset.ExpiredBy.Name" runat="server" />
  <wx:EditBox id="ebAssetCost" runat="server" />
  <wx:EditBox id="ebAggCost" runat="server" />
</wx:GroupBox>
<wx:GroupBox id="gbAddr" runat="server" />
