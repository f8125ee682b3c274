<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebCode" Moniker="AgencyUnitType.Code" runat="server" />
<wx:Grid id="sGrid" KeyField="Code" runat="server">
  <wx:GridColumn id="Code" Moniker="AgencyUnitType.Code" runat="server" />
  <wx:GridColumn id="Description" Moniker="AgencyUnitType.Description" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
