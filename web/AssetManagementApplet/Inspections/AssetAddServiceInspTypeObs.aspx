<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="obsCodeEditBox" Bind="Observation.ObservationCode" Required="true" runat="server" />
<wx:EditBox id="obsDescEditBox" Bind="Observation.Description" runat="server" />
<wx:Button id="btnSaveInspTypeObs" Command="SaveInspTypeObs" runat="server" />
