<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebCode" Moniker="JobClassification.Code" runat="server" />
<wx:Grid id="sGrid" KeyField="Code" runat="server">
  <wx:GridColumn id="Code" Bind="JobClassification.Code" Moniker="JobClassification.Code" runat="server" />
  <wx:GridColumn id="Description" Bind="JobClassification.Description" Moniker="JobClassification.Description" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
