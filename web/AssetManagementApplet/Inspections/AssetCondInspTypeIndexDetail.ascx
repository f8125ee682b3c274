<%@ Control Language="c#" Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Label id="lblIndex" Bind="AssetInspectionIndex.InspectionIndex" runat="server" />
<wx:Label id="lblIndexDescription" Bind="AssetInspectionIndex.IndexDescription" runat="server" />
