<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:SearchRange id="SRDates" runat="server">
  <wx:EditBox id="ebStartDate" Format="Date" runat="server" />
  <wx:EditBox id="ebEndDate" Format="Date" runat="server" />
</wx:SearchRange>
<wx:Button id="btnContinue" Command="RecalculateContinue" runat="server" />
<wx:Button id="btnCancel" Command="ClosePrompt" runat="server" />
