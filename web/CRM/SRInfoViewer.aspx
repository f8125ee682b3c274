<%@ Page Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:EditBox id="ebRequestNumber" Bind="ServiceRequest.ServiceRequestNumber" runat="server" />
<wx:EditBox id="ebRequestType" Bind="ServiceRequest.RequestType.RequestType" runat="server" />
<wx:EditBox id="ebAsset" Bind="ServiceRequest.Asset.ID" runat="server" />
<wx:EditBox id="ebInitiated" Bind="ServiceRequest.InitiatedDateTime" Format="Date" runat="server" />
<wx:EditBox id="ebResolved" Bind="ServiceRequest.ResolvedDateTime" Format="Date" runat="server" />
<wx:EditBox id="ebComments" Bind="ServiceRequest.Comments" runat="server" />
