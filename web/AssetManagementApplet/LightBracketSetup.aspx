<%@ Page Language="c#" Inherits="Welririx.AssetManagement.LightBracketSetup" %>
<wx:EditBox id="ebBracket" Bind="LightBracket.BracketNumber" Required="true" runat="server" />
<wx:EditBox id="ebType" Bind="LightBracket.Type.Code" runat="server" />
<wx:EditBox id="ebMaterial" Bind="LightBracket.Material.Code" runat="server" />
<wx:EditBox id="ebMountingHeight" Bind="LightBracket.MountingHeight" runat="server" />
<wx:EditBox id="ebInstalled" Bind="LightBracket.InstalledDate" runat="server" />
<wx:Button id="btnSave" Command="OnSaveLightBracket" runat="server" />
