<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebContractorId" Moniker="ContactIdentity.ContractorId" runat="server" />
<wx:EditBox id="ebName" Moniker="ContactIdentity.Name" runat="server" />
<wx:Grid id="sGrid" KeyField="ContactKey" runat="server">
  <wx:GridColumn id="ContractorId" Moniker="ContactIdentity.ContractorId" runat="server" />
  <wx:GridColumn id="Name" Moniker="ContactIdentity.Name" runat="server" />
  <wx:GridColumn id="ContactKey" Moniker="ContactIdentity.ContactKey" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
<wx:Button id="bCancel" Command="Cancel" runat="server" />
