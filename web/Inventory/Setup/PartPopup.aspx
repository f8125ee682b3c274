<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebPartNumber" Moniker="PartCatalog.PartNumber" runat="server" />
<wx:EditBox id="ebDescription" Moniker="PartCatalog.Description" runat="server" />
<wx:Grid id="sGrid" KeyField="PartNumber" runat="server">
  <wx:GridColumn id="PartNumber" Bind="PartCatalog.PartNumber" Moniker="PartCatalog.PartNumber" runat="server" />
  <wx:GridColumn id="Description" Bind="PartCatalog.Description" Moniker="PartCatalog.Description" runat="server" />
</wx:Grid>
<wx:Button id="btnSelectRecord" Command="SelectRecord" runat="server" />
