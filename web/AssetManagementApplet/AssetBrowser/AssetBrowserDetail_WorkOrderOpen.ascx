<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetBrowserDetail_WorkOrderOpen" %>
<wx:GroupBox id="gbWorkOrderInfo" runat="server">
  <wx:EditBox id="ebWONO" Bind="WorkOrder.WorkOrderNumber" runat="server" />
  <wx:EditBox id="ebActivityCode" Bind="WorkOrder.Activity.ActivityCode" runat="server" />
  <wx:EditBox id="ebStatusCode" runat="server" />
  <wx:EditBox id="ebScheduledDate" Bind="WorkOrder.ScheduledDate" runat="server" />
</wx:GroupBox>
