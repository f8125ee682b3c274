<%@ Page Language="c#" Inherits="Welririx.AssetManagement.Water.ManageCompoundWMTRReading" %>
<wx:EditBox id="ebReadingDateTime" Bind="MeterReading.ReadingDateTime" Required="true" runat="server" />
<wx:EditBox id="ebReading" Bind="MeterReading.Reading" runat="server" />
<wx:EditBox id="ebUsage" Bind="MeterReading.Usage" runat="server" />
<wx:EditBox id="ebBillableUsage" Bind="MeterReading.BillableUsage" runat="server" />
<wx:EditBox id="ebDaysBetweenReads" Bind="MeterReading.DaysBetweenLastReading" runat="server" />
<wx:EditBox id="ebReaderCode" Bind="MeterReading.ReaderCode.Code" Command="OnOpenMeterReaderCode" runat="server" />
<wx:EditBox id="ebProblemCode" Bind="MeterReading.ProblemCode.Code" Command="OnOpenMeterProblemCode" runat="server" />
<wx:EditBox id="ebFieldNotes" Bind="MeterReading.FieldNotes" runat="server" />
<wx:CheckBox id="cbIsCycle" Bind="MeterReading.IsCycle" runat="server" />
<wx:CheckBox id="cbIsCorrected" Bind="MeterReading.IsCorrected" runat="server" />
<wx:CheckBox id="cbIsEstimate" Bind="MeterReading.IsEstimate" runat="server" />
<wx:CheckBox id="cbIsFinal" Bind="MeterReading.IsFinal" Command="OnClickMeterReadingFinal" runat="server" />
<wx:CheckBox id="cbIsInitial" Bind="MeterReading.IsInitial" Command="OnClickMeterReadingInitial" runat="server" />
<wx:CheckBox id="cbIsNoRead" Bind="MeterReading.IsNoRead" Command="OnNoReadChange" runat="server" />
<wx:CheckBox id="cbIsReadyToBill" Bind="MeterReading.IsReadyToBill" runat="server" />
<wx:CheckBox id="cbBillZeroUsage" runat="server" />
<wx:CheckBox id="cbRecordZeroReading" runat="server" />
<wx:EditBox id="ebReading_CalculateUsage" runat="server" />
<wx:EditBox id="ebReadingDateTime_CalculateUsage" runat="server" />
<wx:EditBox id="ebPreviousReadingDT" runat="server" />
<wx:EditBox id="ebPreviousReading" runat="server" />
<wx:EditBox id="ebPreviousUsage" runat="server" />
<wx:EditBox id="ebPreviousBillableUsage" runat="server" />
<wx:EditBox id="ebPreviousReaderCode" runat="server" />
<wx:EditBox id="ebPreviousProblemCode" runat="server" />
<wx:EditBox id="ebPreviousDaysBetweenReads" runat="server" />
<wx:EditBox id="ebPreviousFieldNotes" runat="server" />
<wx:CheckBox id="cbPreviousIsCycle" runat="server" />
<wx:CheckBox id="cbPreviousIsCorrected" runat="server" />
<wx:CheckBox id="cbPreviousIsEstimate" runat="server" />
<wx:CheckBox id="cbPreviousIsFinal" runat="server" />
<wx:CheckBox id="cbPreviousIsNoRead" runat="server" />
<wx:CheckBox id="cbPreviousIsInitial" runat="server" />
<wx:CheckBox id="cbPreviousIsReadyToBill" runat="server" />
<wx:Label id="lblRecordZeroReading" Command="OnClickMeterReadingRecordZero" runat="server" />
<wx:Label id="lblEstimate" Command="OnClickEstimateReading" runat="server" />
<wx:Label id="lblCalculateUsage" Command="OnClickCalculateUsage" runat="server" />
<wx:Label id="lblBillZeroUsage" Command="OnClickMeterReadingBillZero" runat="server" />
<wx:Label id="lblDailyAverage" runat="server" />
<wx:EditBox id="ebHighReading" Bind="MeterReading.HighReading" runat="server" />
<wx:EditBox id="ebHighUsage" Bind="MeterReading.HighUsage" runat="server" />
<wx:EditBox id="ebHighBillableUsage" Bind="MeterReading.HighBillableUsage" runat="server" />
<wx:EditBox id="ebHighReading_CalculateUsage" runat="server" />
<wx:EditBox id="ebPreviousHighReading" runat="server" />
<wx:EditBox id="ebPreviousHighUsage" runat="server" />
<wx:EditBox id="ebTotalBillableUsage" runat="server" />
<wx:CheckBox id="cbBillZeroHighUsage" runat="server" />
<wx:CheckBox id="cbRecordZeroHighReading" runat="server" />
<wx:Label id="lblRecordZeroHighReading" Command="OnClickMeterHighReadingRecordZero" runat="server" />
<wx:Label id="lblHighEstimate" Command="OnClickEstimateHighReading" runat="server" />
<wx:Label id="lblBillZeroHighUsage" Command="OnClickMeterHighReadingBillZero" runat="server" />
<wx:Label id="lblHighUsageUOM" runat="server" />
<wx:Label id="lblLowUsageUOM" runat="server" />
<wx:Label id="lblTotalUsageUOM" runat="server" />
<wx:Label id="lblPrevHighUsageUOM" runat="server" />
<wx:Label id="lblPrevLowUsageUOM" runat="server" />
<wx:Label id="lblPrevTotalUsageUOM" runat="server" />
<wx:Button id="btnSave" Command="OnClickMeterReadingSave" runat="server" />
