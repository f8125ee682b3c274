<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetAddServiceInspType" %>
<wx:EditBox id="inspType" Bind="InspType.InspectionType" Required="true" runat="server" />
<wx:EditBox id="description" Bind="InspType.Description" runat="server" />
<wx:DropDownBox id="ddbObservations" Bind="InspType.ObservationSetting" runat="server">
  <wx:DropDownItem Text="None" Value="None" />
  <wx:DropDownItem Text="Measured" Value="Measured" />
  <wx:DropDownItem Text="Free form" Value="FreeForm" />
  <wx:DropDownItem Text="Sample units" Value="SampleUnits" />
  <wx:DropDownItem Text="Tree observations" Value="GeneralTreeObservations" />
  <wx:DropDownItem Text="Observations with position" Value="ObservationsPosition" />
  <wx:DropDownItem Text="Sample units with position" Value="SampleUnitPosition" />
</wx:DropDownBox>
<wx:CheckBox id="cbUseComponents" Bind="InspType.UsesComponents" runat="server" />
<wx:EditBox id="ebUnitOfWork" Bind="InspType.UnitOfWork" runat="server" />
<wx:DropDownBox id="ddbIndexSummary" runat="server" />
<wx:EditBox id="ebFixedInterval" runat="server" />
<wx:DropDownBox id="ddbUOM" runat="server" />
<wx:Button id="btnSaveInspType" Command="SaveInspType" runat="server" />
<wx:Button id="btnCancelInspType" Command="CancelInspType" ValidatesPageControls="false" runat="server" />
