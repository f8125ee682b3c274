<%@ Control Language="c#" CodeBehind="AssetBrowserDetail.usercontrol.cs" Inherits="Welririx.AssetManagement.AssetBrowserDetail" %>
<wx:GroupBox id="gbAssetInfo" runat="server">
  <wx:EditBox id="ebDescription" Bind="Asset.UnitDesc" runat="server" />
  <wx:EditBox id="ebArea" Bind="Asset.Area" runat="server" />
  <wx:EditBox id="ebDistrict" Bind="Asset.District" runat="server" />
  <wx:EditBox id="ebAssetCost" runat="server" />
  <wx:EditBox id="ebAggCost" runat="server" />
</wx:GroupBox>
