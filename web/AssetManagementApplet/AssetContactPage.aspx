<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetContactPage" %>
<wx:UserControlContainer id="uccInformation" runat="server" />
<wx:EditBox id="ebCapacity" Bind="AssetContact.Capacity.Code" Required="true" runat="server" />
<wx:EditBox id="ebUnit" Bind="AssetContact.Unit" runat="server" />
<wx:EditBox id="ebEffDate" Bind="AssetContact.CapacityFromDateTime" runat="server" />
<wx:EditBox id="ebExpDate" Bind="AssetContact.CapacityToDateTime" runat="server" />
<wx:HTMLComments id="htmlComments" Bind="AssetContact.Comments" runat="server" />
<wx:Button id="button1" Command="OnSaveContact" runat="server" />
