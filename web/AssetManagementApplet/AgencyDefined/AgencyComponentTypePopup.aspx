<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebCode" Moniker="AgencyComponentType.Code" runat="server" />
<wx:Grid id="sGrid" KeyField="Code" runat="server">
  <wx:GridColumn id="Code" Moniker="AgencyComponentType.Code" runat="server" />
  <wx:GridColumn id="Description" Moniker="AgencyComponentType.Description" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
