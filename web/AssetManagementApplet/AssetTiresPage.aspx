<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetTiresPage" %>
<wx:EditBox id="ebPosition" Bind="AssetTires.TirePosition.Code" Required="true" runat="server" />
<wx:EditBox id="ebTireType" Bind="AssetTires.TireType.Code" runat="server" />
<wx:EditBox id="ebTreadType" Bind="AssetTires.TreadType.Code" runat="server" />
<wx:EditBox id="ebSize" Bind="AssetTires.TireSize" runat="server" />
<wx:EditBox id="ebManufacturer" Bind="AssetTires.TireManufacturer.Code" Command="OnTireManufacturerPopup" PopupRule="OnTireManufacturerPopup" runat="server" />
<wx:EditBox id="ebModelNumber" Bind="AssetTires.TireModelNumber" runat="server" />
<wx:EditBox id="ebSerialNumber" Bind="AssetTires.TireSerialNumber" runat="server" />
<wx:EditBox id="ebDate" Bind="AssetTires.InstalledDate" runat="server" />
<wx:EditBox id="ebPreUsage" Bind="AssetTires.TireMileageAtInstallation" runat="server" />
<wx:EditBox id="ebInstUsage" Bind="AssetTires.OdometerAtInstallation" runat="server" />
<wx:EditBox id="ebTotalUsg" runat="server" />
<wx:EditBox id="ebWarranty" Bind="AssetTires.TireWarranty" runat="server" />
<wx:HTMLComments id="htmlDetails" Bind="AssetTires.Comments" runat="server" />
<wx:EditBox id="ebWheelType" Bind="AssetTires.WheelType.Code" runat="server" />
<wx:EditBox id="ebWheelSize" Bind="AssetTires.WheelSize" runat="server" />
<wx:EditBox id="ebWheelModelNo" Bind="AssetTires.WheelModelNumber" runat="server" />
<wx:EditBox id="ebWheelMfg" Bind="AssetTires.WheelManufacturer.Code" Command="OnWheelManufacturerPopup" runat="server" />
<wx:Button id="button1" Command="OnSaveTires" runat="server" />
