<%@ Control Language="c#" Inherits="AssetManagementApplet.Comments" %>
<wx:HTMLComments id="HTMLComments1" Bind="AssetLog.Comments" runat="server" />
