<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebRequestNumber" Moniker="ServiceRequest.ServiceRequestNumber" runat="server" />
<wx:Grid id="sGrid" KeyField="ServiceRequestNumber" runat="server">
  <wx:GridColumn id="ServiceRequestNumber" Moniker="ServiceRequest.ServiceRequestNumber" runat="server" />
  <wx:GridColumn id="Asset" Moniker="ServiceRequest.Asset.ID" runat="server" />
  <wx:GridColumn id="Initiated" Moniker="ServiceRequest.InitiatedDateTime" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
