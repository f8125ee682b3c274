<%@ Page Language="c#" Inherits="Welririx.AssetManagement.CreateInspectionLogEntry" %>
<wx:EditBox id="ebLogTypeCode" Bind="AssetInspectionLog.LogType.Code" Required="true" runat="server" />
<wx:EditBox id="ebFromDate" Bind="AssetInspectionLog.LogFromDateTime" Required="true" runat="server" />
<wx:EditBox id="ebToDate" Bind="AssetInspectionLog.LogToDateTime" runat="server" />
<wx:EditBox id="ebLoggedBy" Bind="AssetInspectionLog.LogBy.EmployeeID" runat="server" />
<wx:UserControlContainer id="uccLogEntryTabContainer" runat="server" />
<wx:Button id="button1" Command="LogSaveRule" runat="server" />
<wx:Button id="button2" Command="OnLogClose" ValidatesPageControls="false" runat="server" />
