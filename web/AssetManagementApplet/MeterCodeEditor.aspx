<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebCode" Bind="MeterCode.Code" runat="server" />
<wx:EditBox id="ebDescription" Bind="MeterCode.Description" runat="server" />
<wx:Button id="bSave" Command="OnSave" runat="server" />
