<%@ Control Language="c#" Inherits="Welririx.AssetManagement.AssetUpdateServiceInsp_Associations" %>
<wx:Grid id="Grid1" runat="server" />
