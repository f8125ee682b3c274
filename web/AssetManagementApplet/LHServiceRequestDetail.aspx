<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebRequestType" HasPopupButton="true" PopupRule="OpenReqTypeLookupWin" runat="server" />
<wx:SearchRange id="srCalledDateRange" runat="server" />
<wx:SearchRange id="srResolvedDateRange" runat="server" />
<wx:Grid id="gdSearch" KeyField="gcServiceRequestNumber" runat="server">
  <wx:GridColumn id="gcServiceRequestNumber" ZoomColumn="gcServiceRequestNumber" ZoomRule="OpenServiceRequest" runat="server" />
  <wx:GridColumn id="gcServiceRequestType" runat="server" />
  <wx:GridColumn id="gcCalledDate" runat="server" />
  <wx:GridColumn id="gcResolvedDate" runat="server" />
</wx:Grid>
<wx:Button id="bSearch" Command="OnSearch" runat="server" />
