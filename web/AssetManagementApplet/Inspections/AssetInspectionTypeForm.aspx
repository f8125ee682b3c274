<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetInspectionTypeForm" %>
<wx:Tree id="condInspTree" runat="server" />
<wx:UserControlContainer id="InspectionDetailContainer" runat="server" />
