<%@ Page Language="c#" Inherits="Welririx.AssetManagement.PerfIndsSetup" %>
<wx:EditBox id="ebIndicator" Bind="AssetPerformanceIndicator.Code.Code" Required="true" runat="server" />
<wx:EditBox id="ebLowValue" Bind="AssetPerformanceIndicator.LowestValue" runat="server" />
<wx:EditBox id="ebHighValue" Bind="AssetPerformanceIndicator.HighestValue" runat="server" />
<wx:EditBox id="ebUOM" Bind="AssetPerformanceIndicator.UnitOfMeasure.Code" runat="server" />
<wx:RadioButtonArray id="rbaCreateWO" Bind="AssetPerformanceIndicator.CreateWorkOrder" Command="OnChangeWOOption" runat="server" />
<wx:EditBox id="ebActivity" Bind="AssetPerformanceIndicator.Activity.ActivityCode" Command="OnActivityPopup" runat="server" />
<wx:EditBox id="ebStandardWorkOrder" Bind="AssetPerformanceIndicator.StandardWorkOrder.Name" Command="OnStandardWorkOrderPopup" runat="server" />
<wx:Button id="button1" Command="OnSavePerfInds" runat="server" />
