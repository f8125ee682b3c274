<%@ Page Language="c#" Inherits="Welririx.AssetManagement.LightLuminairSetup" %>
<wx:EditBox id="ebLuminair" Bind="LightLuminair.LuminairNumber" Required="true" runat="server" />
<wx:EditBox id="ebManufacturer" Bind="LightLuminair.Manufacturer.Code" runat="server" />
<wx:EditBox id="ebLuminairModel" Bind="LightLuminair.LuminairModel" runat="server" />
<wx:EditBox id="ebLampType" Bind="LightLuminair.LampType.Code" runat="server" />
<wx:EditBox id="ebLampWattage" Bind="LightLuminair.LampWattage" runat="server" />
<wx:EditBox id="ebNumberOfLamps" Bind="LightLuminair.NumberOfLamps" runat="server" />
<wx:Button id="btnSave" Command="OnSaveLightLuminair" runat="server" />
