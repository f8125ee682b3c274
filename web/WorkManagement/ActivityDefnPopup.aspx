<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebActivityCode" Moniker="ActivityDefinition.ActivityCode" runat="server" />
<wx:Grid id="sGrid" KeyField="ActivityDefinitionKey" runat="server">
  <wx:GridColumn id="ActivityCode" Moniker="ActivityDefinition.ActivityCode" runat="server" />
  <wx:GridColumn id="ActivityDefinitionKey" Moniker="ActivityDefinition.ActivityDefinitionKey" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
