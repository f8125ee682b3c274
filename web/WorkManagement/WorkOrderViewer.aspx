<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebWorkOrder" Bind="WorkOrder.WorkOrderNumber" runat="server" />
<wx:EditBox id="ebAsset" Bind="WorkOrder.Asset.ID" runat="server" />
<wx:EditBox id="ebActivity" Bind="WorkOrder.Activity.ActivityCode" runat="server" />
<wx:EditBox id="ebInitiated" Bind="WorkOrder.InitiatedDateTime" Format="Date" runat="server" />
<wx:EditBox id="ebCompleted" Bind="WorkOrder.CompletedDateTime" Format="Date" runat="server" />
