<%@ Control Language="c#" Inherits="AssetManagementApplet.InspLogComments" %>
<wx:HTMLComments id="HTMLComments1" Bind="AssetInspectionLog.Comments" runat="server" />
