<%@ Control Language="c#" Inherits="AssetManagementApplet.LHUsePermitDates" %>
<wx:SearchRange id="srStartDateRange" runat="server" />
<wx:SearchRange id="srEndDateRange" runat="server" />
