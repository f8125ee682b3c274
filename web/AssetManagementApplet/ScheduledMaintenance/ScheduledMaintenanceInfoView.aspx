<%@ Page Language="c#" Inherits="Welririx.AssetManagement.ScheduledMaintenanceInfoView" %>
<wx:AssetControl id="AssetControl1" Bind="MaintSched.Asset.AssetKey" Moniker="Welririx.AssetManagement.UnitMaintenanceSchedule" Bind_AssetTypeCode="MaintSched.AssetType.AssetType" AssetRequired="true" runat="server" />
<wx:EditBox id="ebAssetKey" Bind="MaintSched.Asset.AssetKey" runat="server" />
<wx:EditBox id="ebActivity" Bind="MaintSched.Activity.ActivityCode" runat="server" />
<wx:EditBox id="ebStandardWorkOrder" Text="" runat="server" />
<wx:EditBox id="ebReschedByUsageValue" Bind="MaintSched.UsageInterval" Format="Number" runat="server" />
<wx:EditBox id="ebInterval" Bind="MaintSched.TimeInterval" Format="Integer" runat="server" />
<wx:CheckBox id="CheckBox2" Bind="MaintSched.ValidOnWeekday" runat="server" />
<wx:CheckBox id="CheckBox3" Bind="MaintSched.ValidOnWeekend" runat="server" />
<wx:Button id="btnSave" Command="DefaultUpdateRule" runat="server" />
