<%@ Page Language="c#" Inherits="Welririx.AssetManagement.LOSGraph" %>
<wx:NavigationBar id="NavigationBar1" runat="server" />
<wx:ChartControl id="cPresent" runat="server" />
<wx:ChartControl id="cProjected" runat="server" />
