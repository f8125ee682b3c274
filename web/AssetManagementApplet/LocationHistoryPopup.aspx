<%@ Page Language="c#" Inherits="Welririx.AssetManagement.LocationHistoryPopup" %>
<%@ Register TagPrefix="prop" Namespace="Welririx.Property" %>
<prop:AddressControl id="AddressControl1" Bind="LocationHistory.Address.AddressKey" Required="true" runat="server" />
<wx:EditBox id="EBPosition" Bind="LocationHistory.Position" runat="server" />
<wx:EditBox id="EBInstalled" Bind="LocationHistory.InstalledDate" runat="server" />
<wx:EditBox id="EBRemoved" Bind="LocationHistory.RemovedDate" runat="server" />
<wx:HTMLComments id="HTMLComments1" Bind="LocationHistory.Comments" runat="server" />
<wx:Button id="btnSave" Command="OnLocationHistoryClosed" runat="server" />
<wx:Button id="btnCancel" Command="OnLocationHistoryCancel" ValidatesPageControls="false" runat="server" />
