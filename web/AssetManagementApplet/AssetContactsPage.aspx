<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gContact" Bind="AssetContacts" KeyField="AssetContactKey" runat="server">
  <wx:GridColumn id="Contact" Bind="Contact.ContactKey" Command="OnContactUpd" runat="server" />
  <wx:GridColumn id="Capacity" Bind="Capacity.Code" runat="server" />
  <wx:GridColumn id="From" Bind="CapacityFromDateTime" runat="server" />
  <wx:GridColumn id="To" Bind="CapacityToDateTime" runat="server" />
</wx:Grid>
<wx:Button id="bContactAdd" Command="OnContactAdd" runat="server" />
