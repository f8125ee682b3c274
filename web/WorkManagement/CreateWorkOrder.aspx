<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebAsset" Bind="WorkOrder.Asset.ID" runat="server" />
<wx:EditBox id="ebActivity" Bind="WorkOrder.Activity.ActivityCode" runat="server" />
<wx:Button id="bSave" Command="OnSave" runat="server" />
