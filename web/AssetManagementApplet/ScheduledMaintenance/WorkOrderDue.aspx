<%@ Page Language="c#" Inherits="Welririx.AssetManagement.WorkOrderDuePage" %>
<wx:EditBox id="theDateBox" Format="Date" Required="true" runat="server" />
<wx:Button id="btnOK" Command="OnClickOK" runat="server" />
