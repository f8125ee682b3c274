<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetBrowserDetail_WorkOrderClosed" %>
<wx:GroupBox id="gbWorkOrderInfo" runat="server">
  <wx:EditBox id="ebWONO" Bind="WorkOrder.WorkOrderNumber" runat="server" />
  <wx:EditBox id="ebActivityCode" Bind="WorkOrder.Activity.ActivityCode" runat="server" />
  <wx:EditBox id="ebStatusCode" runat="server" />
  <wx:EditBox id="ebClosedDate" Bind="WorkOrder.CompletedDateTime" runat="server" />
</wx:GroupBox>
