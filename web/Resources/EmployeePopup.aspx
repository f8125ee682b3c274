<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebEmployeeID" Moniker="Employee.EmployeeID" runat="server" />
<wx:EditBox id="ebName" Moniker="Employee.Name" runat="server" />
<wx:Grid id="sGrid" KeyField="EmployeeID" runat="server">
  <wx:GridColumn id="EmployeeID" Moniker="Employee.EmployeeID" runat="server" />
  <wx:GridColumn id="Name" Moniker="Employee.Name" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="PerformSearch" runat="server" />
<wx:Button id="bSelect" Command="SelectRecord" runat="server" />
