<%@ Page Language="c#" Inherits="Welririx.AssetManagement.PerfIndsSetup" %>
<wx:EditBox id="ebIndicator" Bind="AssetPerformanceIndicator.Code.Code" Required="true" runat="server" />
<wx:EditBox id="ebLowValue" Bind="AssetPerformanceIndicator.LowestValue" runat="server" />
<wx:EditBox id="ebHighValue" Bind="AssetPerformanceIndicator.HighestValue" runat="server" />
<wx:EditBox id="ebUOM" Bind="AssetPerformanceIndicator.UnitOfMeasure.Code" runat="server" />
<wx:RadioButtonArray id="rbaCreateWO" Bind="AssetPerformanceIndicator.CreateWorkOrder" runat="server" />
<wx:EditBox id="ebActivity" Bind="AssetPerformanceIndicator.Activity.ActivityCode" runat="server" />
<wx:EditBox id="ebStandardWorkOrder" runat="server" />
<wx:Button id="button1" Command="OnSavePerfInds" runat="server" />
