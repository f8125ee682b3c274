<%@ Page Language="c#" Inherits="Welririx.AssetManagement.Water.WaterMainUpdateServiceInspApplet" %>
<wx:Button id="UpdateButton" Command="UpdateInspInfo" runat="server" />
<wx:Button id="btnInformation" Command="ClickInfoButton" ValidatesPageControls="false" runat="server" />
<wx:UserControlContainer id="uccServiceViewer" runat="server" />
<wx:TabPane id="tpInspViewer" runat="server">
  <wx:TabPage id="tpCosts" Title="Costs" runat="server">
    <wx:Button id="bAddUsage" Command="AddResourceUsage" runat="server" />
    <wx:Button id="bDeleteUsage" Command="OnDeleteSelectedUsage" runat="server" />
    <wx:Grid id="gResourceUsage" KeyField="gcSummaryOrdinal" MultiSelect="true" runat="server">
      <wx:GridColumn id="gcSummaryUsageType" Bind="gcSummaryUsageType" runat="server" />
      <wx:GridColumn id="gcSummaryItem" Bind="gcSummaryItem" runat="server" />
      <wx:GridColumn id="gcSummaryDescription" Bind="gcSummaryDescription" runat="server" />
      <wx:GridColumn id="gcSummaryUsage" Bind="gcSummaryUsage" runat="server" />
      <wx:GridColumn id="gcSummaryUnits" Bind="gcSummaryUnits" runat="server" />
      <wx:GridColumn id="gcSummaryCost" Bind="gcSummaryCost" runat="server" />
      <wx:GridColumn id="gcSummaryOrdinal" Bind="gcSummaryOrdinal" runat="server" />
    </wx:Grid>
  </wx:TabPage>
  <wx:TabPage id="tpAssociations" Title="Associations" Method="SwapRule_Associations" runat="server" />
</wx:TabPane>
<wx:Button id="btnOnDuplicateInspectionAndObs" Command="OnDuplicateInspectionAndObs" runat="server" />
<wx:Button id="btnOpenGroupInspViewer" Command="OpenGroupInspViewer" runat="server" />
<wx:Button id="btnNewItemOnGrid" Command="NewItemOnGrid" runat="server" />
<wx:Button id="btnUpdateItemOnGrid" Command="UpdateItemOnGrid" runat="server" />
<wx:Button id="btnOnAddSampleUnit" Command="OnAddSampleUnit" runat="server" />
