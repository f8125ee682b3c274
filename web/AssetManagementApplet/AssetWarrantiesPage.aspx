<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetWarrantiesPage" %>
<wx:Grid id="gWarranty" Bind="AssetWarranty" KeyField="Warranty" OnRowAddRuleId="OnWarrantyAdd" OnRowChangeRuleId="OnWarrantyUpd" runat="server">
  <wx:GridColumn id="Number" Bind="WarrantyNumber" runat="server" />
  <wx:GridColumn id="Type" Bind="WarrantyType" runat="server" />
  <wx:GridColumn id="Manufacturer" Bind="Manufacturer.Code" runat="server" />
  <wx:GridColumn id="Effective" Bind="EffectiveDate" runat="server" />
  <wx:GridColumn id="Expires" Bind="ExpireDate" runat="server" />
</wx:Grid>
