<%@ Page Language="c#" Inherits="Welririx.AssetManagement.UsageDetailsPage" %>
<wx:UserControlContainer id="uccReadingsGrid" runat="server" />
