<%@ Page Language="c#" Inherits="Welririx.AssetManagement.CreateLogEntry" %>
<wx:EditBox id="ebLogTypeCode" Bind="AssetLog.LogType.Code" Required="true" PopupRule="ebLogTypeCode_OnPopup" runat="server" />
<wx:EditBox id="ebFromDate" Bind="AssetLog.LogFromDateTime" Required="true" runat="server" />
<wx:EditBox id="ebToDate" Bind="AssetLog.LogToDateTime" runat="server" />
<wx:EditBox id="ebLoggedBy" Bind="AssetLog.LogBy.EmployeeID" runat="server" />
<wx:UserControlContainer id="uccLogEntryTabContainer" runat="server" />
<wx:Button id="button1" Command="LogSaveRule" runat="server" />
<wx:Button id="button2" Command="OnLogClose" ValidatesPageControls="false" runat="server" />
