<%@ Page Language="c#" Inherits="Welririx.AssetManagement.AssetInspectionTypeForm" %>
<wx:Tree id="condInspTree" OnSelectRule="GetNodeInformation" OnExpandRule="ExpandTreeNode" runat="server" />
<wx:UserControlContainer id="InspectionDetailContainer" runat="server" />
