<%@ Page Language="c#" Inherits="Welririx.AssetManagement.CostToLOSGoal" %>
<wx:Grid id="gdResults" KeyColumn="gcLOSAssetKey" MultiSelect="true" runat="server" />
<wx:Label id="lblCreateGP" Command="CreateGroupProject" runat="server" />
<wx:Label id="lblCreateGPDesc" runat="server" />
