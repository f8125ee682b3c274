<%@ Control Language="c#" Inherits="System.Web.UI.UserControl" %>
<wx:EditBox id="ebInspectionType" Bind="ServiceInsp.InspectionType.InspectionType" runat="server" />
<wx:EditBox id="ebAssetID" Bind="ServiceInsp.Asset.ID" runat="server" />
<wx:EditBox id="ebInitiated" Bind="ServiceInsp.InitiatedDateTime" Format="Date" runat="server" />
<wx:EditBox id="ebCompleted" Bind="ServiceInsp.CompletedDateTime" Format="Date" runat="server" />
<wx:EditBox id="ebComments" Bind="ServiceInsp.Comments" runat="server" />
