<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetAssocPartsPage" %>
<wx:EditBox id="ebPartNo" Command="OpenPartPopup" PopupRule="OpenPartPopup" runat="server" />
<wx:Grid id="gAssocPrt" Bind="AssocPartAsset.AssociatedParts" KeyField="AssocPartKey" runat="server">
  <wx:GridColumn id="gcAssetKey" DisplayName="Asset.AssetKey" Bind="Asset.AssetKey" runat="server" />
  <wx:GridColumn id="gcPrtNo" DisplayName="Part Number" Bind="PartNumber" runat="server" />
  <wx:GridColumn id="gcPrtDesc" DisplayName="Description" Bind="Description" runat="server" />
</wx:Grid>
