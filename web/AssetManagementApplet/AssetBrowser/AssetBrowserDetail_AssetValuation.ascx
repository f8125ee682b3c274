<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetBrowserDetail_AssetValuation" %>
  <wx:EditBox id="ebAssetID" Bind="AssetValuation.Asset.ID" runat="server" />
  <wx:EditBox id="ebValuationDate" Bind="AssetValuation.ValuationDate" runat="server" />
