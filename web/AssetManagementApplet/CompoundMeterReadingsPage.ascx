<%@ Control Language="c#" Inherits="Welririx.AssetManagement.CompoundMeterReadingsPage" %>
<wx:Grid id="gridReading" Bind="Readings" KeyField="ReadingKey" OnRowAddRuleId="OnAddMeterReading" OnRowChangeRuleId="OnEditMeterReading" OnRowDeleteRuleId="OnDeleteMeterReading" runat="server">
  <wx:GridColumn id="gcReadingKey" Bind="ReadingKey" HideAlways="true" runat="server" />
  <wx:GridColumn id="gcReadingDate" Bind="ReadingDateTime" runat="server" />
  <wx:GridColumn id="gcReadBy" runat="server" />
  <wx:GridColumn id="gcSource" runat="server" />
  <wx:GridColumn id="gcReason" runat="server" />
  <wx:GridColumn id="gcHighReading" Bind="HighReading" runat="server" />
  <wx:GridColumn id="gcLowReading" Bind="Reading" runat="server" />
  <wx:GridColumn id="gcUsage" Bind="Usage" runat="server" />
  <wx:GridColumn id="gcBillable" Bind="BillableUsage" runat="server" />
  <wx:GridColumn id="gcNoRead" runat="server" />
  <wx:GridColumn id="gcAudit" runat="server" />
  <wx:GridColumn id="gcReaderCode" Bind="ReaderCode.Code" runat="server" />
  <wx:GridColumn id="gcProblemCode" runat="server" />
  <wx:GridColumn id="gcEstimate" runat="server" />
  <wx:GridColumn id="gcInitial" Bind="IsInitial" runat="server" />
  <wx:GridColumn id="gcFinal" Bind="IsFinal" runat="server" />
  <wx:GridColumn id="gcCycle" runat="server" />
  <wx:GridColumn id="gcReadyToBill" runat="server" />
  <wx:GridColumn id="gcCorrected" Bind="IsCorrected" runat="server" />
  <wx:GridColumn id="gcFieldNotes" runat="server" />
  <wx:GridColumn id="gcInspection" Bind="Inspection" runat="server" />
</wx:Grid>
