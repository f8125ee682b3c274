<%@ Page Language="c#" Inherits="Welririx.AssetManagement.CostToLOSGoal" %>
<wx:Grid id="gdResults" KeyColumn="gcLOSAssetKey" MultiSelect="true" runat="server" />
<wx:Label id="lblCreateGP" Command="CreateGroupProject" runat="server" />
<wx:Label id="lblCreateGPDesc" runat="server" />
<wx:NavigationBar id="NavigationBar1" runat="server" />
<wx:Button id="button1" Command="GraphLOS" runat="server" />
<wx:Button id="button2" Command="ViewEffectedAssets" runat="server" />
