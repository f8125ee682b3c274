<%@ Page Language="c#" Inherits="Welririx.AssetManagement.Storm.ManageSTMTReading" %>
<wx:NavigationBar id="navBar" runat="server" />
<wx:Button id="btnSave" Command="OnClickMeterReadingSave" runat="server" />
<wx:GroupArea id="GroupArea1" runat="server" />
<wx:EditBox id="ebReadingDateTime" Bind="MeterReading.ReadingDateTime" Required="true" runat="server" />
<wx:EditBox id="ebReadBy" runat="server" />
<wx:EditBox id="ebSource" runat="server" />
<wx:EditBox id="ebReason" runat="server" />
<wx:EditBox id="ebReading" Bind="MeterReading.Reading" runat="server" />
<wx:EditBox id="ebUsage" Bind="MeterReading.Usage" runat="server" />
<wx:EditBox id="ebBillableUsage" Bind="MeterReading.BillableUsage" runat="server" />
<wx:EditBox id="ebReaderCode" Bind="MeterReading.ReaderCode.Code" runat="server" />
<wx:Button id="btnReaderCode" Command="OnOpenMeterReaderCode" ValidatesPageControls="false" runat="server" />
<wx:EditBox id="ebFieldNotes" runat="server" />
<wx:CheckBox id="cbIsCycle" runat="server" />
<wx:CheckBox id="cbIsCorrected" Bind="MeterReading.IsCorrected" runat="server" />
<wx:CheckBox id="cbIsEstimate" runat="server" />
<wx:CheckBox id="cbIsFinal" Bind="MeterReading.IsFinal" Command="OnClickMeterReadingFinal" runat="server" />
<wx:CheckBox id="cbIsInitial" Bind="MeterReading.IsInitial" Command="OnClickMeterReadingInitial" runat="server" />
<wx:CheckBox id="cbIsReadyToBill" runat="server" />
<wx:CheckBox id="cbRecordZeroReading" runat="server" />
<wx:CheckBox id="cbBillZeroUsage" runat="server" />
<wx:Label id="lblRecordZeroReading" Command="OnClickMeterReadingRecordZero" runat="server" />
<wx:Label id="lblCalculateUsage" Command="OnClickCalculateUsage" runat="server" />
<wx:Label id="lblBillZeroUsage" Command="OnClickMeterReadingBillZero" runat="server" />
<wx:EditBox id="ebReading_CalculateUsage" runat="server" />
<wx:EditBox id="ebReadingDateTime_CalculateUsage" runat="server" />
<wx:Label id="lblReadingUnit" runat="server" />
<wx:GroupArea id="GroupArea2" runat="server" />
<wx:GroupBox id="groupBoxBottom" runat="server" />
<wx:Label id="label2" runat="server" />
<wx:EditBox id="ebPreviousReadingDT" runat="server" />
<wx:EditBox id="ebPreviousReading" runat="server" />
<wx:EditBox id="ebPreviousUsage" runat="server" />
<wx:EditBox id="ebPreviousBillableUsage" runat="server" />
<wx:Label id="lblPreviousReadingUnit" runat="server" />
<wx:TextTemplate id="ttDailyAvgMsg" runat="server" />
<wx:Label id="lblDailyAverage" runat="server" />
