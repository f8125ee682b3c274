<%@ Control Language="c#" Inherits="Welririx.AssetManagement.INSPCostNewUsageGroups" %>
<wx:DropDownBox id="ddbUsageGroup" ListBind="UsageGroups" ListTextField="Description" ListValueField="UsageGroupKey" Command="RuleSelectUsageGroup" runat="server" />
<wx:EditBox id="ebUsage" Format="Number" runat="server" />
<wx:EditBox id="ebRate" Bind="persist.Rate" Format="Money" runat="server" />
<wx:EditBox id="editboxChargeFrom" Bind="persist.ChargeDateTime" Format="Date" Required="true" runat="server" />
<wx:EditBox id="editboxChargeTo" Bind="persist.ChargeDateTimeEnd" Format="Date" runat="server" />
<wx:Grid id="gridUsageGroups" KeyColumn="gcOrdinal" runat="server">
  <wx:GridColumn id="gcOrdinal" runat="server" />
  <wx:GridColumn id="gcType" runat="server" />
  <wx:GridColumn id="gcID" runat="server" />
  <wx:GridColumn id="gcUnitType" runat="server" />
  <wx:GridColumn id="gcJobClass" runat="server" />
  <wx:GridColumn id="gcTotalUsage" runat="server" />
</wx:Grid>
