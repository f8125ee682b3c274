<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebName" Bind="EventHandler.HandlerDisplayName" Required="true" runat="server" />
<wx:EditBox id="ebMethod" Bind="EventHandler.MethodName" Required="true" runat="server" />
<wx:EditBox id="ebCode" Bind="EventHandler.Code" runat="server" />
<wx:Button id="btnSave" Command="OnSave" runat="server" />
