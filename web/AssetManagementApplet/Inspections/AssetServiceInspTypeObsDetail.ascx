<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebObsCode" Bind="InspTypeObs.ObservationCode" runat="server" />
<wx:EditBox id="ebObsDesc" Bind="InspTypeObs.Description" runat="server" />
<wx:EditBox id="ebDetailPage" Bind="InspTypeObs.ObsDetailPageName" runat="server" />
