<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetControlLookup_Segment" %>
<wx:EditBox id="SearchEdit_ebStreetID" Moniker="Asset.ID" runat="server" />
<wx:EditBox id="SearchEdit_ebMainAsset2" Moniker="Asset.ID2" runat="server" />
<wx:EditBox id="SearchEdit_ebDescription" Moniker="Asset.UnitDesc" runat="server" />
<wx:EditBox id="SearchEdit_ebUnitType" Moniker="Asset.UnitType" HasPopupButton="true" OnPopupSelectedRule="OnUnitTypePopup" runat="server" />
<wx:DropDownBox id="SearchCombo_ddbStatus" DefaultValue="Active" runat="server">
  <wx:DropDownItem Text="Active" Value="Active" />
  <wx:DropDownItem Text="Expired" Value="Expired" />
  <wx:DropDownItem Text="All" Value="All" />
</wx:DropDownBox>
<wx:Button id="btnSearch" Command="PerformSearch" runat="server" />
<wx:Button id="btnSelect" Command="SelectRecord" runat="server" />
<wx:Grid id="gdSearch" KeyColumn="gcAssetKey" runat="server">
  <wx:GridColumn id="gcAssetKey" Moniker="Asset.AssetKey" runat="server" />
  <wx:GridColumn id="gcAssetID" Moniker="Asset.ID" runat="server" />
  <wx:GridColumn id="gcAssetID2" Moniker="Asset.ID2" runat="server" />
  <wx:GridColumn id="gcDescription" Moniker="Asset.UnitDesc" runat="server" />
</wx:Grid>
