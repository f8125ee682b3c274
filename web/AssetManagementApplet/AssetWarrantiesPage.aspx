<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetWarrantiesPage" %>
<wx:Grid id="gWarranty" Bind="AssetWarranty" KeyField="Warranty" runat="server">
  <wx:GridColumn id="Number" Bind="WarrantyNumber" runat="server" />
  <wx:GridColumn id="Type" Bind="WarrantyType" runat="server" />
  <wx:GridColumn id="Manufacturer" Bind="Manufacturer.Code" runat="server" />
  <wx:GridColumn id="Effective" Bind="EffectiveDate" runat="server" />
  <wx:GridColumn id="Expires" Bind="ExpireDate" runat="server" />
</wx:Grid>
<wx:Button id="btnOnWarrantyAdd" Command="OnWarrantyAdd" runat="server" />
<wx:Button id="btnOnWarrantyUpd" Command="OnWarrantyUpd" runat="server" />
