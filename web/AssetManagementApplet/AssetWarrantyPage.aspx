<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetWarrantyPage" %>
<wx:EditBox id="ebNumber" Bind="AssetWarranty.WarrantyNumber" Required="true" runat="server" />
<wx:EditBox id="ebType" Bind="AssetWarranty.WarrantyType" runat="server" />
<wx:EditBox id="ebMfg" Bind="AssetWarranty.Manufacturer.Code" runat="server" />
<wx:EditBox id="ebEffDate" Bind="AssetWarranty.EffectiveDate" runat="server" />
<wx:EditBox id="ebExpDate" Bind="AssetWarranty.ExpireDate" runat="server" />
<wx:HTMLComments id="htmlDetails" Bind="AssetWarranty.Details" runat="server" />
<wx:Button id="button1" Command="OnSaveWarranty" runat="server" />
